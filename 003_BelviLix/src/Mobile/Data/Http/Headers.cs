/*
 * Holds one header's name and value, and offers a preset Authorization header whose value callers
 * fill in.
 */
namespace BelviLix.Mobile.Data.Http
{
    public class Headers
    {
        /// <summary>
        /// Builds a new instance on each access, with Value null until it is set.
        /// </summary>
        public static Headers Authorization
        {
            get
            {
                return new Headers("Authorization");
            }
        }

        public string Name { get; private set; }
        public string Value { get; set; }

        private Headers(string headerName)
        {
            Name = headerName;
        }

        public Headers(string name, string value) : this(name)
        {
            Value = value;
        }


    }
}
