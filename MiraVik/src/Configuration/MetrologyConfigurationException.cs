/*
 * Derives from ConfigurationException, forwarding the parameterless and message constructors
 * unchanged and adding no members.
 */
namespace MiraVik.Configuration
{
    public class MetrologyConfigurationException : ConfigurationException
    {
        public MetrologyConfigurationException() : base()
        {

        }

        public MetrologyConfigurationException(string msg) : base(msg)
        {
        }
    }
}
