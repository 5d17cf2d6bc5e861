/*
 * Runs xUnit integration tests for the EF Core module and the employee repository against a
 * PostgreSQL database. One fixture builds and initializes a single ABP application and recreates
 * the database once; all tests in the class share both. Each test instance opens its own DI scope,
 * so it gets its own DbContext and repository. The tests save through that context and often clear
 * its change tracker, so later reads come from the database and not from tracked objects.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain;
using Volo.Abp.Modularity;
using Xunit;
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.OrganizationUnit.Employees;
using Zalvotia.Ics.OrganizationUnit.EntityFrameworkCore;
using Zalvotia.Ics.OrganizationUnit.Enums;
using Zalvotia.Ics.OrganizationUnit.Vehicles;

namespace Zalvotia.Ics.OrganizationUnit.Tests
{
    /// <summary>
    /// Depending on the EF Core module brings in the modules that the first test checks for.
    /// </summary>
    [DependsOn(typeof(OrganizationUnitEntityFrameworkCoreModule))]
    public class OrganizationUnitTestModule : AbpModule
    {
    }

    /// <summary>
    /// One ABP application for all tests, on a database of their own made afresh each run.
    /// </summary>
    public class OrganizationUnitFixture : IDisposable
    {
        /// <summary>
        /// Command-line settings point the connection string at a local test database and turn
        /// telemetry off.
        /// </summary>
        public IAbpApplicationWithInternalServiceProvider Application { get; } =
            AbpApplicationFactory.Create<OrganizationUnitTestModule>(options =>
                options.Configuration.CommandLineArgs = new[]
                {
                    "--ConnectionStrings:OrganizationUnit=Host=localhost;Database=ics_organization_unit_tests;Username=postgres;Password=postgres",
                    "--Abp:Telemetry:IsEnabled=false"
                });

        public OrganizationUnitFixture()
        {
            Application.Initialize();
            using var scope = Application.ServiceProvider.CreateScope();
            var database = scope.ServiceProvider.GetRequiredService<OrganizationUnitDbContext>().Database;
            // Dropping and recreating gives each run an empty schema. Within a run data piles up,
            // so each test uses its own names and codes.
            database.EnsureDeleted();
            database.EnsureCreated();
        }

        public void Dispose()
        {
            Application.Shutdown();
        }
    }

    /// <summary>
    /// xUnit builds a new instance for each test, so the scope opened here and closed in Dispose
    /// lasts for one test.
    /// </summary>
    public class OrganizationUnitTests : IClassFixture<OrganizationUnitFixture>, IDisposable
    {
        private readonly OrganizationUnitFixture _fixture;
        private readonly IServiceScope _scope;
        private readonly OrganizationUnitDbContext _dbContext;
        private readonly IEmployeeRepository _repository;

        public OrganizationUnitTests(OrganizationUnitFixture fixture)
        {
            _fixture = fixture;
            _scope = fixture.Application.ServiceProvider.CreateScope();
            _dbContext = _scope.ServiceProvider.GetRequiredService<OrganizationUnitDbContext>();
            _repository = _scope.ServiceProvider.GetRequiredService<IEmployeeRepository>();
        }

        public void Dispose()
        {
            _scope.Dispose();
        }

        private async Task<Employee> StoreAsync(string name, string code, Guid? tenantId = null)
        {
            // 500 sits in the AutoId position and is ignored on insert; on return the entity holds
            // the generated AutoId.
            var employee = new Employee(Guid.NewGuid(), tenantId, Guid.NewGuid(), null, Guid.NewGuid(), name, code,
                null, null, null, null, null, null, 500, EmployeeGender.Female, null, false, new DateTime(2020, 1, 1), null);
            _dbContext.Add(employee);
            await _dbContext.SaveChangesAsync();
            return employee;
        }

        [Fact]
        public void Loads_the_domain_module_with_its_dependencies()
        {
            // Modules lists every loaded module, dependencies included, and not only the test
            // module.
            var modules = _fixture.Application.Modules.Select(m => m.Type).ToList();
            Assert.Contains(typeof(OrganizationUnitDomainModule), modules);
            Assert.Contains(typeof(OrganizationUnitDomainSharedModule), modules);
            Assert.Contains(typeof(AbpDddDomainModule), modules);
        }

        [Fact]
        public async Task Stores_the_five_records_with_extra_properties()
        {
            var department = new Department(Guid.NewGuid(), null, Guid.Empty, "Sales", 1, null);
            department.ExtraProperties["Color"] = "red";
            // These are not saved here; the SaveChanges inside StoreAsync writes these four
            // records along with the employee.
            _dbContext.AddRange(department, new DepartmentTeam(Guid.NewGuid(), null, department.Id, "North", 2, null),
                new EmployeeType(Guid.NewGuid(), null, "Driver", null),
                new Vehicle(Guid.NewGuid(), null, department.Id, Guid.NewGuid(), "Van", "V1", null, null, null, null, null));
            var employee = await StoreAsync("Five", "F1");
            // Clearing makes FindAsync below query the database instead of returning the tracked
            // instance.
            _dbContext.ChangeTracker.Clear();

            // Ordinal order puts IcsDepartmentTeams before IcsDepartments, since "T" sorts before
            // "s".
            Assert.Equal(new[] { "IcsDepartmentTeams", "IcsDepartments", "IcsEmployeeTypes", "IcsEmployees", "IcsVehicles" },
                _dbContext.Model.GetEntityTypes().Select(t => t.GetTableName()).Order(StringComparer.Ordinal));
            Assert.Equal("North", (await _dbContext.DepartmentTeams.SingleAsync(t => t.DepartmentId == department.Id)).Name);
            Assert.Equal("V1", (await _dbContext.Vehicles.SingleAsync(v => v.DepartmentId == department.Id)).Code);
            Assert.True(await _dbContext.EmployeeTypes.AnyAsync(t => t.Name == "Driver"));
            Assert.Equal(new DateTime(2020, 1, 1), (await _dbContext.Employees.FindAsync(employee.Id)).EntryTime);
            var stored = await _dbContext.Departments.FindAsync(department.Id);
            // The stored value comes back as a JsonElement, so ToString yields the text.
            Assert.Equal("red", stored.ExtraProperties["Color"].ToString());
            stored.ExtraProperties["Color"] = "blue";
            // This is saved only because the JSON comparer sees the in-place change.
            await _dbContext.SaveChangesAsync();
            _dbContext.ChangeTracker.Clear();
            Assert.Equal("blue", (await _dbContext.Departments.FindAsync(department.Id)).ExtraProperties["Color"].ToString());
        }

        [Fact]
        public async Task A_removed_vehicle_keeps_its_row_and_is_left_out_of_queries()
        {
            var vehicle = new Vehicle(Guid.NewGuid(), null, Guid.NewGuid(), Guid.NewGuid(), "Car", "C1", null, null, null, null, null);
            _dbContext.Add(vehicle);
            await _dbContext.SaveChangesAsync();
            _dbContext.Remove(vehicle);
            await _dbContext.SaveChangesAsync();
            _dbContext.ChangeTracker.Clear();
            // The query filter hides the removed row, while IgnoreQueryFilters finds it with
            // IsDeleted set.
            Assert.False(await _dbContext.Vehicles.AnyAsync(v => v.Id == vehicle.Id));
            Assert.True((await _dbContext.Vehicles.IgnoreQueryFilters().SingleAsync(v => v.Id == vehicle.Id)).IsDeleted);
        }

        [Fact]
        public async Task The_database_assigns_AutoId_over_a_passed_value()
        {
            var first = await StoreAsync("Auto1", "A1");
            var second = await StoreAsync("Auto2", "A2");
            // Both were passed 500, yet the database gave them their own ascending values.
            Assert.NotEqual(500, first.AutoId);
            Assert.True(second.AutoId > first.AutoId);
        }

        [Fact]
        public async Task GetByNameAsync_finds_the_employee_or_returns_null()
        {
            var employee = await StoreAsync("Ann", "N1");
            Assert.Equal(employee.Id, (await _repository.GetByNameAsync("Ann")).Id);
            // No match gives null, not an exception.
            Assert.Null(await _repository.GetByNameAsync("Nobody"));
        }

        [Fact]
        public async Task GetAsync_by_code_keeps_host_and_tenant_apart()
        {
            var tenantId = Guid.NewGuid();
            // A host employee (null tenant) and a tenant's employee share one code; each lookup
            // must return its own.
            var host = await StoreAsync("Host", "SAME");
            var tenant = await StoreAsync("Tenant", "SAME", tenantId);
            Assert.Equal(host.Id, (await _repository.GetAsync(null, "SAME")).Id);
            Assert.Equal(tenant.Id, (await _repository.GetAsync(tenantId, "SAME")).Id);
        }

        [Fact]
        public async Task GetAsync_finds_the_employee_by_AutoId()
        {
            var employee = await StoreAsync("ByAuto", "B1");
            // A second employee checks that the lookup picks by AutoId and does not just return
            // any row.
            await StoreAsync("Other", "B2");
            Assert.Equal(employee.Id, (await _repository.GetAsync(employee.AutoId)).Id);
        }

        [Fact]
        public async Task NewAutoIdAsync_counts_deleted_employees()
        {
            // ExecuteDelete bypasses the soft-delete handler and, with filters ignored, truly
            // empties the table, so the next AutoId is 1.
            await _dbContext.Employees.IgnoreQueryFilters().ExecuteDeleteAsync();
            Assert.Equal(1, await _repository.NewAutoIdAsync());
            // Deleting does not reset the identity column, so these AutoIds may be well above 1;
            // the expected value comes from the removed row, which is the highest.
            await StoreAsync("Kept", "K1");
            var removed = await StoreAsync("Gone", "G1");
            _dbContext.Remove(removed);
            // Soft delete keeps the row, so its AutoId still counts: if it was 12, the next is 13.
            await _dbContext.SaveChangesAsync();
            Assert.Equal(removed.AutoId + 1, await _repository.NewAutoIdAsync());
        }
    }
}
