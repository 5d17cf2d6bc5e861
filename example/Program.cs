/*
 * Console demo that stores one employee for each NAME:CODE argument and prints what every
 * repository lookup returns for it. The DbContext and the repository come from one DI scope, so
 * they share one context. A department and an employee type are saved first, and every employee
 * gets their ids.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.OrganizationUnit.Employees;
using Zalvotia.Ics.OrganizationUnit.EntityFrameworkCore;
using Zalvotia.Ics.OrganizationUnit.Enums;

namespace Zalvotia.Ics.OrganizationUnit.Example
{
    /// <summary>
    /// The host's part: an ABP application on the module's EF Core layer, storing one employee for each NAME:CODE.
    /// </summary>
    [DependsOn(typeof(OrganizationUnitEntityFrameworkCoreModule))]
    public class ExampleModule : AbpModule
    {
    }

    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            // Checked before any application is built; exit code 1 means bad input.
            if (args.Length == 0 || args.Any(a => !a.Contains(':')))
            {
                Console.WriteLine("usage: dotnet run --project example -- NAME:CODE [NAME:CODE ...]");
                return 1;
            }
            using var application = await AbpApplicationFactory.CreateAsync<ExampleModule>(
                options => options.Configuration.CommandLineArgs = new[] { "--Abp:Telemetry:IsEnabled=false" });
            await application.InitializeAsync();
            using (var scope = application.ServiceProvider.CreateScope())
            {
                var dbContext = scope.ServiceProvider.GetRequiredService<OrganizationUnitDbContext>();
                var repository = scope.ServiceProvider.GetRequiredService<IEmployeeRepository>();
                // Creates the schema only if it is missing, so rows from earlier runs stay.
                await dbContext.Database.EnsureCreatedAsync();
                var department = new Department(Guid.NewGuid(), null, Guid.Empty, "Head office", 0, null);
                var type = new EmployeeType(Guid.NewGuid(), null, "Staff", null);
                dbContext.AddRange(department, type);
                await dbContext.SaveChangesAsync();
                foreach (var arg in args)
                {
                    // A count of 2 keeps any later colons in the code: "Ann:A:1" gives name "Ann"
                    // and code "A:1".
                    var nameAndCode = arg.Split(':', 2);
                    // The AutoId passed here is ignored on insert; the printed value is the one
                    // the database generates.
                    var employee = new Employee(Guid.NewGuid(), null, department.Id, null, type.Id,
                        nameAndCode[0], nameAndCode[1], null, null, null, null, null, null,
                        await repository.NewAutoIdAsync(), EmployeeGender.Unknown, null, false, DateTime.Today, null);
                    dbContext.Employees.Add(employee);
                    // Saving after each employee lets the next NewAutoIdAsync see this row.
                    await dbContext.SaveChangesAsync();
                    Console.WriteLine($"stored {employee.Name} ({employee.Code}) with AutoId {employee.AutoId}");
                    Console.WriteLine($"  GetByNameAsync: {Show(await repository.GetByNameAsync(employee.Name))}");
                    Console.WriteLine($"  GetAsync(null, code): {Show(await repository.GetAsync(null, employee.Code))}");
                    Console.WriteLine($"  GetAsync(autoId): {Show(await repository.GetAsync(employee.AutoId))}");
                }
                // Gives the highest AutoId plus one, counting deleted rows: after AutoIds 1 and 2
                // it prints 3.
                Console.WriteLine($"NewAutoIdAsync: {await repository.NewAutoIdAsync()}");
            }
            await application.ShutdownAsync();
            return 0;
        }

        /// <summary>
        /// The lookups give null when nothing matches, and that prints as "none".
        /// </summary>
        private static string Show(Employee employee)
        {
            return employee == null ? "none" : $"{employee.Name} ({employee.Code}) AutoId {employee.AutoId}";
        }
    }
}
