/*
 * Keeps one Autofac lifetime scope alive at a time and decides, as view models are resolved or
 * pages popped, whether to keep it or dispose it and begin a new one from DIContainer.Instance.
 * Each view model type maps to a scope tag through a static registrar built once from
 * DIModuleProvider. Types in scopeStarts open a scope through ResolveStartViewModel, which must
 * run before ResolveViewModel, since the latter throws while no scope exists. ResolveViewModel
 * keeps the scope when caller and target share a tag or either has none, and otherwise switches to
 * the target's tag; HandleOnBeforePop does the same when going back across tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Core;
using BelviLix.Data;

namespace BelviLix
{
    public sealed class ViewModelResolver : IViewModelResolver, IDisposable
    {
        private static Dictionary<Type, string> _registrar;
        /// <summary>
        /// Built on first use and shared by all instances, since it is static; it maps a view model
        /// type to the tag of the scope it lives in.
        /// </summary>
        private static Dictionary<Type, string> registrar => _registrar ??= DIModuleProvider.CreateRegistrar();

        /// <summary>
        /// Types allowed to open a scope; IsStartOfScope checks membership here, not in the
        /// registrar.
        /// </summary>
        IReadOnlyList<Type> scopeStarts;

        public ViewModelResolver()
        {
            scopeStarts = new List<Type> { typeof(SaleViewModel), typeof(HomeViewModel), typeof(LoginViewModel), typeof(DashboardViewModel), typeof(TransactionHistoryViewModel),
                typeof(BatchListViewModel), typeof(SettingsViewModel), typeof(PaymentRequestViewModel), typeof(DeepLinkNewTransactionViewModel), typeof(DeepLinkErrorViewModel),
                typeof(CustomersViewModel), typeof(RecurringSchedulesViewModel), typeof(NewCustomerViewModel), typeof(NewReccuringScheduleViewModel) };
        }

        /// <summary>
        /// The one live scope, or null before any start view model is resolved and after ResetScope
        /// or Dispose.
        /// </summary>
        private ILifetimeScope CurrentScope { get; set; }

        public Action<Type, Type> OnBeforePush => HandleOnBeforePush;
        public Action<Type, Type> OnBeforePop => HandleOnBeforePop;

        private void HandleOnBeforePush(Type source, Type target)
        {
        }

        /// <summary>
        /// Uses the indexer, so a type missing from the registrar throws KeyNotFoundException; the
        /// pop handler checks ContainsKey before calling it.
        /// </summary>
        private string GetScopeTag(Type type) => registrar[type];

        private void HandleOnBeforePop(Type source, Type target)
        {
            // Pops that involve an untagged type, or stay inside one tag, leave the current scope
            // as it is.
            if (!registrar.ContainsKey(source) || !registrar.ContainsKey(target)) return;

            var sourceScope = GetScopeTag(source);
            var targetScope = GetScopeTag(target);

            if (sourceScope == targetScope) return;

            Guard.ThrowInNonRelease<ArgumentException>(CurrentScope.Tag.ToString() != sourceScope, "Current scope should be tagged with the same tag that belongs to the view model that is being popped.");

            // The current scope is disposed only when its tag is the popped view model's tag; a
            // scope for the target's tag is begun in either case and replaces the reference.
            if (CurrentScope.Tag.ToString() == sourceScope)
            {
                CurrentScope.Dispose();
            }

            Guard.ThrowInNonRelease<ArgumentException>(!IsStartOfScope(target), "Popping back to different scope can only be done toa start view model (ie. a view model that represents a start of a new scope");

            CurrentScope = DIContainer.Instance.BeginLifetimeScope(targetScope);
        }

        public void Dispose()
        {
            if (CurrentScope != null)
            {
                CurrentScope.Dispose();
                CurrentScope = null;
            }
        }

        /// <summary>
        /// Ends any scope with a different tag, begins one tagged for T and resolves T from it;
        /// asking for the tag already live throws instead of replacing it.
        /// </summary>
        public bool ResolveStartViewModel<T>(out T resolvedStartViewModel, params Parameter[] prms) where T : BaseViewModel
        {
            var type = typeof(T);
            if (IsStartOfScope(type))
            {
                if (CurrentScope != null)
                {
                    // Cast to string, so this path expects string tags, as the scopes begun here
                    // have.
                    var oldTag = (string)CurrentScope.Tag;
                    var newTag = registrar[type];

                    if (oldTag == newTag)
                    {
                        throw new InvalidOperationException("Identical start scope already started. Tag '" + oldTag + "'");
                    }
                    CurrentScope.Dispose();
                    CurrentScope = DIContainer.Instance.BeginLifetimeScope(newTag);
                    resolvedStartViewModel = CurrentScope.Resolve<T>(prms);
                    return true;
                }
                else
                {
                    var tag = registrar[type];
                    CurrentScope = DIContainer.Instance.BeginLifetimeScope(tag);
                    try
                    {
                        resolvedStartViewModel = CurrentScope.Resolve<T>(prms);
                        return true;
                    }
                    catch (Exception e)
                    {
                        // Clears the reference after a failed resolve so the next call takes the
                        // no-scope path instead of reporting the tag as already started.
                        CurrentScope = null;
                        throw e;
                    }
                    
                }
            }

            throw new InvalidOperationException($"{typeof(T)} is not registered as a scope start view model.");
        }

        /// <summary>
        /// Same flow as the other overload, with custom registrations added to the new scope. With
        /// resetScope true the live scope is disposed first, so calling again for the same start
        /// view model gives a fresh scope rather than an exception.
        /// </summary>
        public bool ResolveStartViewModel<T>(out T resolvedStartViewModel, Action<ContainerBuilder> customScopeRegistrations = null, bool resetScope = false, params Parameter[] prms) where T : BaseViewModel
        {
            var type = typeof(T);
            if (IsStartOfScope(type))
            {
                if (resetScope)
                    ResetScope();

                if (CurrentScope != null)
                {
                    var oldTag = (string)CurrentScope.Tag;
                    var newTag = registrar[type];

                    if (oldTag == newTag)
                    {
                        throw new InvalidOperationException("Identical start scope already started. Tag '" + oldTag + "'");
                    }
                    CurrentScope.Dispose();
                    CurrentScope = DIContainer.Instance.BeginLifetimeScope(newTag, builder =>
                        {
                            customScopeRegistrations?.Invoke(builder);
                        });
                    // On this path the caller's parameters and custom registrations are also
                    // applied to the resolve.
                    resolvedStartViewModel = CurrentScope.Resolve<T>(prms ?? new Parameter[0]);
                    return true;
                }
                else
                {
                    var tag = registrar[type];
                    CurrentScope = DIContainer.Instance.BeginLifetimeScope(tag, builder =>
                        {
                            customScopeRegistrations?.Invoke(builder);
                        });
                    resolvedStartViewModel = CurrentScope.Resolve<T>(prms ?? new Parameter[0]);
                    return true;
                }
            }

            throw new InvalidOperationException($"{typeof(T)} is not registered as a scope start view model.");
        }

        public bool IsStartOfScope(Type t)
        {
            // Compares against null, so this is true exactly when t is in scopeStarts; a null t
            // gives false.
            return scopeStarts.FirstOrDefault(a => a == t) != default;
        }

        public T ResolveFromCurrentScope<T>(params Parameter[] prms) where T : BaseViewModel
        {
            // Requires a live scope; with CurrentScope null this throws NullReferenceException.
            return CurrentScope.Resolve<T>(prms ?? new Parameter[0]);
        }

        public bool ResolveViewModel<T>(BaseViewModel caller, out T resolved, Action<ContainerBuilder> customScopeRegistrations = null, params Parameter[] prms) where T : BaseViewModel
        {
            if (caller == null) throw new InvalidOperationException("Non-null calling base view model required.");
            if (CurrentScope == null) throw new InvalidOperationException(
                "A start view model (made via 'ResolveStartViewModel') should have started a scope already.");

            var callerType = caller.GetType();
            var resolvedType = typeof(T);

            // Resolving the caller's own type returns false with a default result and leaves the
            // scope unchanged.
            if (callerType == resolvedType)
            {
                resolved = default;
                return false;
            }

            // we are entering some common dialog or view that should be handled
            // by the current scope.
            if (CurrentScope != null && (!registrar.ContainsKey(callerType) || !registrar.ContainsKey(resolvedType)))
            {
                resolved = CurrentScope.Resolve<T>(prms ?? new Parameter[0]);
                return true;
            }

            // Both types are tagged here. Example: caller tag A and target tag A resolve from the
            // live scope; caller tag A and target tag B dispose the live scope, together with the
            // components it owns, and begin one tagged B.
            var oldTag = registrar[callerType];
            var newTag = registrar[resolvedType];

            if (oldTag == newTag)
            {
                resolved = CurrentScope.Resolve<T>(prms ?? new Parameter[0]);
                return true;
            }

            CurrentScope.Dispose();
            CurrentScope = DIContainer.Instance.BeginLifetimeScope(newTag, builder =>
                {
                    customScopeRegistrations?.Invoke(builder);
                });
            resolved = CurrentScope.Resolve<T>(prms ?? new Parameter[0]);
            return true;
        }

        public void ResetScope()
        {
            CurrentScope?.Dispose();
            CurrentScope = null;
        }
        public ILifetimeScope GetCurrentScope() => CurrentScope;

        public string GetScopeForViewModelType<T>(T viewModel) where T : BaseViewModel
        {
            // Returns null both for a null view model and for a type with no tag, so a null result
            // doesn't tell the two apart.
            if (viewModel != null)
            {
                if (registrar.TryGetValue(viewModel.GetType(), out var scope))
                {
                    return scope;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
    }
}
