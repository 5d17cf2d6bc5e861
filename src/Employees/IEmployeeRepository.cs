/*
 * Adds employee lookups to ABP's generic repository by name, by tenant plus code, and by the long
 * AutoId, plus a way to obtain a new AutoId.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.OrganizationUnit.Employees;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.OrganizationUnit.Employees
{
    public interface IEmployeeRepository : IRepository<Employee, Guid>
    {
        Task<Employee> GetByNameAsync(string name);
        Task<Employee> GetAsync(Guid?tenantId,string code);

        Task<Employee> GetAsync(long autoId);

        /// <summary>
        /// Returns a fresh AutoId value for a new employee.
        /// </summary>
        Task<long> NewAutoIdAsync();
    }
}
