using System.ComponentModel;

namespace ComponentModel
{
    /// <summary>
    /// A property change told as an extended notification (the keyed forms react to these alone).
    /// </summary>
    public class PropertyChangedExEventArgs : PropertyChangedEventArgs
    {
        public PropertyChangedExEventArgs(string propertyName) : base(propertyName)
        {
        }
    }
}
