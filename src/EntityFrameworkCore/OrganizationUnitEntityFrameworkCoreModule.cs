/*
 * Registers the DbContext on Npgsql, using the connection string named in configuration, and
 * registers the employee repository.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;
using Zalvotia.Ics.OrganizationUnit.Employees;

namespace Zalvotia.Ics.OrganizationUnit.EntityFrameworkCore
{
    [DependsOn(typeof(OrganizationUnitDomainModule))]
    public class OrganizationUnitEntityFrameworkCoreModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            var connectionString = context.Services.GetConfiguration()
                .GetConnectionString(OrganizationUnitDbProperties.ConnectionStringName);
            context.Services.AddDbContext<OrganizationUnitDbContext>(options => options.UseNpgsql(connectionString));
            // The repository is transient but takes the scope's DbContext, so within one scope it
            // shares tracked entities with code that resolves the context directly.
            context.Services.AddTransient<IEmployeeRepository, EmployeeRepository>();
        }
    }
}
