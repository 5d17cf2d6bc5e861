/*
 * A one-field result type that carries a single employee AutoId from a query.
 */
namespace Zalvotia.Ics.OrganizationUnit.Employees
{
    public class EmployeeLastAutoIdCto
    {
        public long AutoId { get; set; }
    }
}
