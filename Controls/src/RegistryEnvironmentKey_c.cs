using EnvironmentCore;

namespace Controls
{
    /// <summary>
    /// One saved UI value: the name Name under the section Section (a request's nested packet type
    /// name) of the user's WPF settings in the registry.
    /// </summary>
    public class RegistryEnvironmentKey_c
    {
        public RegistryEnvironmentKey_c(string section, string name)
        {
            Section = section;
            Name = name;
        }

        public string Section { get; private set; }
        public string Name { get; private set; }

        /// <summary>
        /// Null when nothing is saved yet.
        /// </summary>
        public string GetValue()
        {
            string value = null;
            return new WpfRegistrycontrol(Section).GetStringValue(Name, ref value) ? value : null;
        }

        public void SetValue(string value)
        {
            new WpfRegistrycontrol(Section).SetValue(Name, value ?? "");
        }
    }
}
