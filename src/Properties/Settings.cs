using System.Configuration;

namespace GDPR_Tool.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
            // Mono saves a setting that still holds its default as an empty value, which the next
            // start reads back in place of the default; marking every value as set saves it whole.
            SettingsSaving += (sender, e) =>
            {
                foreach (SettingsPropertyValue value in PropertyValues)
                {
                    value.PropertyValue = value.PropertyValue;
                }
            };
        }
    }
}
