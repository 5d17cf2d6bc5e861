/*
 * Runs EF Core lookups on the Employees set of the injected DbContext. The three getters go
 * through the soft-delete query filter, so they never find deleted employees. Each returns null
 * when nothing matches. NewAutoIdAsync bypasses that filter.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.OrganizationUnit.Employees;

namespace Zalvotia.Ics.OrganizationUnit.EntityFrameworkCore
{
    public class EmployeeRepository : IEmployeeRepository
    {
        private readonly OrganizationUnitDbContext _dbContext;

        public EmployeeRepository(OrganizationUnitDbContext dbContext)
        {
            _dbContext = dbContext;
        }

        public Task<Employee> GetByNameAsync(string name)
        {
            return _dbContext.Employees.FirstOrDefaultAsync(e => e.Name == name);
        }

        public Task<Employee> GetAsync(Guid? tenantId, string code)
        {
            // A null tenantId matches rows whose TenantId is null, which are the host's employees.
            return _dbContext.Employees.FirstOrDefaultAsync(e => e.TenantId == tenantId && e.Code == code);
        }

        public Task<Employee> GetAsync(long autoId)
        {
            return _dbContext.Employees.FirstOrDefaultAsync(e => e.AutoId == autoId);
        }

        public async Task<long> NewAutoIdAsync()
        {
            // Deleted employees count: the database never hands their numbers out again.
            var last = await _dbContext.Employees.IgnoreQueryFilters()
                .OrderByDescending(e => e.AutoId)
                .Select(e => new EmployeeLastAutoIdCto { AutoId = e.AutoId })
                .FirstOrDefaultAsync();
            // An empty table gives 1; a highest AutoId of 7 gives 8.
            return (last?.AutoId ?? 0) + 1;
        }
    }
}
