/*
 * Builds the EF Core model on Npgsql for five entity types, all FullAuditedEntity<Guid>. Each type
 * maps to a prefixed table in the module's schema, with a filter that hides soft-deleted rows. The
 * SavingChanges handler turns every tracked delete into such a soft delete. Extra properties are
 * stored as JSON text. The employee AutoId is an identity column that the database fills.
 */
using System;
using System.Linq;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.Data;
using Volo.Abp.Domain.Entities.Auditing;
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.OrganizationUnit.Employees;
using Zalvotia.Ics.OrganizationUnit.Vehicles;

namespace Zalvotia.Ics.OrganizationUnit.EntityFrameworkCore
{
    public class OrganizationUnitDbContext : DbContext
    {
        public DbSet<Department> Departments { get; set; }

        public DbSet<DepartmentTeam> DepartmentTeams { get; set; }

        public DbSet<Employee> Employees { get; set; }

        public DbSet<EmployeeType> EmployeeTypes { get; set; }

        public DbSet<Vehicle> Vehicles { get; set; }

        /// <summary>
        /// Compares by JSON text and takes snapshots by a JSON round trip, so a change inside the
        /// dictionary, and not only a new dictionary, gets saved.
        /// </summary>
        private static readonly ValueComparer<ExtraPropertyDictionary> ExtraPropertiesComparer = new(
            (a, b) => ToJson(a) == ToJson(b),
            d => ToJson(d).GetHashCode(),
            d => FromJson(ToJson(d)));

        public OrganizationUnitDbContext(DbContextOptions<OrganizationUnitDbContext> options)
            : base(options)
        {
            // Soft delete: a removed record keeps its row with IsDeleted set.
            SavingChanges += (_, _) =>
            {
                // Deleted becomes Modified, so EF writes an UPDATE with IsDeleted set instead of a
                // DELETE. A bulk ExecuteDelete skips this event and really removes rows.
                foreach (var entry in ChangeTracker.Entries<FullAuditedEntity<Guid>>().Where(e => e.State == EntityState.Deleted))
                {
                    entry.State = EntityState.Modified;
                    entry.Entity.IsDeleted = true;
                }
            };
        }

        protected override void ConfigureConventions(ModelConfigurationBuilder builder)
        {
            // Callers pass dates of Kind Unspecified, which Npgsql refuses for timestamptz.
            builder.Properties<DateTime>().HaveColumnType("timestamp without time zone");
        }

        protected override void OnModelCreating(ModelBuilder builder)
        {
            Configure<Department>(builder, "Departments");
            Configure<DepartmentTeam>(builder, "DepartmentTeams");
            Configure<EmployeeType>(builder, "EmployeeTypes");
            Configure<Vehicle>(builder, "Vehicles");
            // Ignoring the value before save keeps any AutoId set on the entity out of the INSERT.
            // The identity column supplies the value, and EF reads it back.
            Configure<Employee>(builder, "Employees").Property(e => e.AutoId)
                .UseIdentityByDefaultColumn()
                .Metadata.SetBeforeSaveBehavior(PropertySaveBehavior.Ignore);
        }

        private static EntityTypeBuilder<T> Configure<T>(ModelBuilder builder, string name)
            where T : FullAuditedEntity<Guid>
        {
            var entity = builder.Entity<T>();
            entity.ToTable(OrganizationUnitDbProperties.DbTablePrefix + name, OrganizationUnitDbProperties.DbSchema);
            // Every query on these types leaves out IsDeleted rows unless it calls
            // IgnoreQueryFilters.
            entity.HasQueryFilter(e => !e.IsDeleted);
            // Only types that implement IHasExtraProperties get the JSON column; Department is one
            // in the tests.
            if (typeof(IHasExtraProperties).IsAssignableFrom(typeof(T)))
            {
                entity.Property<ExtraPropertyDictionary>(nameof(IHasExtraProperties.ExtraProperties))
                    .HasConversion(d => ToJson(d), s => FromJson(s), ExtraPropertiesComparer);
            }
            return entity;
        }

        private static string ToJson(ExtraPropertyDictionary properties)
        {
            return JsonSerializer.Serialize(properties);
        }

        private static ExtraPropertyDictionary FromJson(string json)
        {
            // Object values come back as JsonElement, not as the types that were stored, so
            // readers must convert them, for example with ToString.
            return JsonSerializer.Deserialize<ExtraPropertyDictionary>(json);
        }
    }
}
