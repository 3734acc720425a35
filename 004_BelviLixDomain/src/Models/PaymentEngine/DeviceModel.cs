/*
 * Payment-engine terminal models, and the text form of each model.
 */
namespace BelviLix.Domain.Models.PaymentEngine
{
    /// <summary>
    /// Members are numbered from 0 in order: Unknown is 0 and the default, Mx915 is 1, and Move5000
    /// is 23. Inserting a member changes the number of every member after it.
    /// </summary>
    public enum DeviceModel
    {
        Unknown,
        Mx915,
        Mx925,
        P200,
        P400,
        M400,
        E285,
        Sp30,
        S300,
        S920,
        Px7,
        Px5,
        D210,
        D220,
        A35,
        A60,
        A77,
        A80,
        A920,
        Aries6,
        Aries8,
        Ict250,
        Desk5000,
        Move5000
    }

    /// <summary>
    /// Holds one private constant for each model other than Unknown, and each constant equals the
    /// member's name; for example, Desk5000StringValue is "Desk5000". Being private, they can be
    /// reached only inside this class.
    /// </summary>
    public static class DeviceModelExtension
    {
        const string Mx915StringValue = "Mx915";
        const string Mx925StringValue = "Mx925";
        const string P200StringValue = "P200";
        const string P400StringValue = "P400";
        const string M400StringValue = "M400";
        const string E285StringValue = "E285";
        const string Sp30StringValue = "Sp30";
        const string S300StringValue = "S300";
        const string S920StringValue = "S920";
        const string Px7StringValue = "Px7";
        const string Px5StringValue = "Px5";
        const string D210StringValue = "D210";
        const string D220StringValue = "D220";
        const string A35StringValue = "A35";
        const string A60StringValue = "A60";
        const string A77StringValue = "A77";
        const string A80StringValue = "A80";
        const string A920StringValue = "A920";
        const string Aries6StringValue = "Aries6";
        const string Aries8StringValue = "Aries8";
        const string Ict250StringValue = "Ict250";
        const string Desk5000StringValue = "Desk5000";
        const string Move5000StringValue = "Move5000";
    }
}
