namespace BelviLix
{
    /// <summary>
    /// A view model that resolves what its form holds.
    /// </summary>
    public interface IViewModel<T>
    {
        T ResolveViewModel();
    }

    /// <summary>
    /// Whether a form could be resolved.
    /// </summary>
    public enum ErrorType
    {
        None,
        Failed
    }

    /// <summary>
    /// The bank account a check form holds.
    /// </summary>
    public class BankAccountInformation
    {
        public string DriversLicenseNumber { get; set; }
        public string AccountName { get; set; }
        public string RoutingNumber { get; set; }
        public string AccountNumber { get; set; }
        public string AccountType { get; set; }
    }

    public static class EnumDescriptionExtensions
    {
        /// <summary>
        /// The enum value's [Description], or its name.
        /// </summary>
        public static string GetDescription(this System.Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (System.ComponentModel.DescriptionAttribute)System.Attribute.GetCustomAttribute(field, typeof(System.ComponentModel.DescriptionAttribute));
            return attribute?.Description ?? value.ToString();
        }
    }
}
