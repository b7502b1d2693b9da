using System.Reflection;
using Pelsara.Galaga.Data;

namespace Pelsara.Galaga.Gameplay
{
    /// <summary>
    /// Gives access to the game's configuration data.
    /// </summary>
    public class ConfigService
    {
        /// <summary>
        /// Where the data files lie under Resources: Config.json holds the plain values, and each other
        /// member has its own file, named after the member (for instance MissionsConfig.json).
        /// </summary>
        private const string ConfigFolder = "Config/";

        private Config config;

        public Config Config
        {
            get
            {
                if (config == null)
                {
                    config = LoadConfig();
                }
                return config;
            }
        }

        private static Config LoadConfig()
        {
            Config config = ConfigLoader.Load<Config>(ConfigFolder + "Config") ?? ConfigLoader.FromJson(typeof(Config), "{}") as Config;
            foreach (FieldInfo field in typeof(Config).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (field.FieldType.IsPrimitive || field.FieldType == typeof(string))
                {
                    continue;
                }
                string memberName = char.ToUpperInvariant(field.Name[0]) + field.Name.Substring(1);
                object member = ConfigLoader.Load(field.FieldType, ConfigFolder + memberName);
                if (member != null)
                {
                    field.SetValue(config, member);
                }
            }
            return config;
        }
    }
}
