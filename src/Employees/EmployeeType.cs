/*
 * Lists the employee categories for a tenant that Employee.TypeId refers to, each with a name and
 * a remark. Unlike Department or Employee, it has no extra-properties bag. It also inherits ABP's
 * audit and soft-delete fields.
 */
using System;
using Volo.Abp.Domain.Entities.Auditing;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.MultiTenancy;


namespace Zalvotia.Ics.OrganizationUnit.Employees
{
    public class EmployeeType : FullAuditedEntity<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        [MaxLength(64)]
        public string Name { get; set; }

        [MaxLength(2048)]
        public string Remark { get; set; }

        /// <summary>
        /// Kept protected so that only the ORM can create an instance without values.
        /// </summary>
        protected EmployeeType()
        {
        }

        public EmployeeType(
            Guid id,
            Guid? tenantId,
            string name,
            string remark
        ) :
        base(id)
        {
            TenantId = tenantId;
            Name = name;
            Remark = remark;
        }
    }
}
