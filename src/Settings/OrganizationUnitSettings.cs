/*
 * Holds the OrganizationUnit settings group name.
 */
namespace Zalvotia.Ics.OrganizationUnit.Settings
{
    public static class OrganizationUnitSettings
    {
        public const string GroupName = "OrganizationUnit";
    }
}
