/*
 * Keeps three free-form custom text fields of a transaction form, which CleanForm clears together
 * and Prefil fills from transaction arguments.
 */
using BelviLix.Domain.Args;

namespace BelviLix
{
    public class CustomFieldsViewModel : BaseViewModel, IFormCleaner, ITransactionFormPrefiler
    {        
        private string _custom01;
        public string Custom01
        {
            get => _custom01;
            set => SetProperty(ref _custom01, value);
        }

        private string _custom02;
        public string Custom02
        {
            get => _custom02;
            set => SetProperty(ref _custom02, value);
        }

        private string _custom03;
        public string Custom03
        {
            get => _custom03;
            set => SetProperty(ref _custom03, value);
        }

        public void CleanForm()
        {
            // Every field becomes string.Empty, since these setters apply no fallback value.
            Custom01 =
                Custom02 =
                Custom03 = string.Empty;
        }

        public void Prefil(IBaseTransactionArgs args)
        {
            // Args must implement ICustomFieldsArg; otherwise this first cast throws before any
            // field is set.
            Custom01 = ((ICustomFieldsArg)args).Custom01;
            Custom02 = ((ICustomFieldsArg)args).Custom02;
            Custom03 = ((ICustomFieldsArg)args).Custom03;
        }
    }
}
