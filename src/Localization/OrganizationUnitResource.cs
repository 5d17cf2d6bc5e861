/*
 * An empty class with no members and no base type.
 */
namespace Zalvotia.Ics.OrganizationUnit.Localization
{
    public class OrganizationUnitResource
    {
    }
}
