/*
 * Collects Autofac registrations into modules that also record which service types they
 * registered. BaseModule's Register and RegisterInstance helpers take a registration builder
 * already created on the ContainerBuilder. They let an optional callback set its lifetime or
 * exposed service, then add T to SupportedTypes. BatchModule's Load uses them, so its list ends up
 * naming each type it registered.
 */
using Autofac;
using System;
using System.Collections.Generic;

namespace BelviLix
{
    public abstract class BaseModule : Module
    {
        private List<Type> _supportedTypes;
        public abstract string ScopeTag { get; }

        /// <summary>
        /// Created on first read, so SupportedTypes is never null; a type registered twice is
        /// listed twice, since a List is used.
        /// </summary>
        public List<Type> SupportedTypes => _supportedTypes ?? (_supportedTypes = new List<Type>());

        protected void Register<T>(
            Autofac.Builder.IRegistrationBuilder<T, 
            Autofac.Builder.ConcreteReflectionActivatorData, 
            Autofac.Builder.SingleRegistrationStyle> registrationBuilder,
            Action<Autofac.Builder.IRegistrationBuilder<T,
                Autofac.Builder.ConcreteReflectionActivatorData, 
                Autofac.Builder.SingleRegistrationStyle>> returnValue = null) where T: class
        {
            // The callback runs on the same builder before T is recorded; with no callback the
            // registration keeps Autofac's defaults.
            returnValue?.Invoke(registrationBuilder);

            SupportedTypes.Add(typeof(T));
        }

        /// <summary>
        /// Unlike the two Register overloads, this one has no class constraint on T.
        /// </summary>
        protected void RegisterInstance<T>(
            Autofac.Builder.IRegistrationBuilder<T, 
            Autofac.Builder.SimpleActivatorData, 
            Autofac.Builder.SingleRegistrationStyle> registrationBuilder,
            Action<Autofac.Builder.IRegistrationBuilder<T,
                Autofac.Builder.SimpleActivatorData,Autofac.Builder.SingleRegistrationStyle>> returnValue = null)
        {
            returnValue?.Invoke(registrationBuilder);
            SupportedTypes.Add(typeof(T));
        }


        protected void Register<T>(Autofac.Builder.IRegistrationBuilder<T, Autofac.Builder.SimpleActivatorData, Autofac.Builder.SingleRegistrationStyle> registrationBuilder, Action<Autofac.Builder.IRegistrationBuilder<T, Autofac.Builder.SimpleActivatorData, Autofac.Builder.SingleRegistrationStyle>> returnValue = null) where T: class
        {
            returnValue?.Invoke(registrationBuilder);

            SupportedTypes.Add(typeof(T));
        }
    }

    public class BatchModule : BaseModule
    {
        /// <summary>
        /// Known scope name.
        /// </summary>
        public const string Tag = "batches";

        /// <summary>
        /// scope tag should be similar or same as the tag passed into the
        /// InstancePerMatchingLifetimeScope registration method calls.
        /// </summary>
        public override string ScopeTag => Tag;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Only this view model is tied to the tagged scope, so one instance is shared within a
            // lifetime scope tagged with ScopeTag; the next two registrations get no lifetime
            // setting.
            Register(builder.RegisterType<BatchListViewModel>(),
                e => e.InstancePerMatchingLifetimeScope(ScopeTag));

            Register(builder.RegisterType<BatchDetailsViewModel>());

            Register(builder.RegisterType<CloseCurrentBatchViewModel>());

            // Registered by delegate, so _SideMenuDIResolver's member is read when Autofac first
            // builds it; SingleInstance keeps that one result for the container, and As exposes it
            // under SideMenuDBADropdownViewModel.
            Register(builder.Register(e => _SideMenuDIResolver.GetSideMenuDBADropdownViewModel),
                e => e.As<SideMenuDBADropdownViewModel>().SingleInstance());
        }
    }
}
