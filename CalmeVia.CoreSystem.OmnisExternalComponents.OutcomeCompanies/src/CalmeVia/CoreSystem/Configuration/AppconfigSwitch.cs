using System;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace CalmeVia.CoreSystem.Configuration
{
    /// <summary>
    /// While it lives, the configuration sections (ConfigurationSettings.GetConfig) are read from
    /// the named config file, looked up beside this assembly when the name is relative; disposing
    /// it puts the program's own config file back.
    /// </summary>
    public class AppconfigSwitch : IDisposable
    {
        private readonly string _previousFile;

        public AppconfigSwitch(string configFileName)
        {
            _previousFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            Use(Path.Combine(Path.GetDirectoryName(typeof(AppconfigSwitch).Assembly.Location), configFileName));
        }

        public void Dispose()
        {
            Use(_previousFile);
        }

        /// <summary>Points the domain at the file and lets the configuration system open it anew.</summary>
        private static void Use(string configFile)
        {
            const BindingFlags internals = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", internals).GetValue(AppDomain.CurrentDomain, null);
            setup.ConfigurationFile = configFile;
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", configFile);

            Type manager = typeof(ConfigurationManager);
            FieldInfo monoSystem = manager.GetField("configSystem", internals);
            if (monoSystem != null)
            {
                // Mono keeps the opened configuration in its client configuration system.
                monoSystem.SetValue(null, Activator.CreateInstance(manager.Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
            }
            else
            {
                // The .NET Framework opens it again once its state is back to the start.
                manager.GetField("s_initState", internals).SetValue(null, 0);
                manager.GetField("s_configSystem", internals).SetValue(null, null);
                manager.Assembly.GetType("System.Configuration.ClientConfigPaths").GetField("s_current", internals).SetValue(null, null);
            }
        }
    }
}
