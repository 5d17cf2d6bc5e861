/*
 * Plugs into ABP's settings system for the OrganizationUnit group.
 */
using Zalvotia.Ics.OrganizationUnit.Localization;
using Volo.Abp.Localization;
using Volo.Abp.Settings;
using static Zalvotia.Ics.OrganizationUnit.Settings.OrganizationUnitSettings;


namespace Zalvotia.Ics.OrganizationUnit.Settings
{
    public class OrganizationUnitSettingDefinitionProvider : SettingDefinitionProvider
    {
        /// <summary>
        /// Defines nothing, so this module currently adds no settings.
        /// </summary>
        public override void Define(ISettingDefinitionContext context)
        {
        }
    }
}
