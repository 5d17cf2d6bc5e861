/*
 * Lists employee gender values; Unknown is 0, the default.
 */
namespace Zalvotia.Ics.OrganizationUnit.Enums
{
    public enum EmployeeGender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
