/*
 * Defines a toolbar control template, a converter class with only a constructor, and a navigation
 * scope. The scope pairs a module tag with the view model type to start from, and also takes a
 * write-only Autofac scope and parameters.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui.Controls;


namespace BelviLix
{
    public class ToolbarTypeConverter : IValueConverter
    {
        public ToolbarTypeConverter()
        { }
    }

    public partial class DefaultToolbarTemplate : ControlTemplate
    {
        public DefaultToolbarTemplate()
        {
            InitializeComponent();
        }
    }

    public class NavigationScope
    {
        public ModuleTag ScopeTag { get; private set; }
        public System.Type StartViewModelType { get; private set; }

        public NavigationScope(ModuleTag scopeTag, System.Type startViewModelType)
        {
            ScopeTag = scopeTag;
            StartViewModelType = startViewModelType;
        }

        /// <summary>
        /// The getter is private, so outside code can set the lifetime scope but only this class
        /// can read it.
        /// </summary>
        public Autofac.ILifetimeScope LifetimeScope { set; private get; }

        public IEnumerable<Autofac.Core.Parameter> Parameters { set; private get; }

    }
}
