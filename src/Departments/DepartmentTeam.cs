/*
 * A named team inside a department for one tenant, with the same ABP audit and soft-delete fields
 * as Department. It points at its department only through the DepartmentId Guid, with no
 * navigation property. Callers create it through the public constructor, and the ORM uses the
 * protected one when loading.
 */
using System;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.Data;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using System.ComponentModel.DataAnnotations;


namespace Zalvotia.Ics.OrganizationUnit.Departments
{
    public class DepartmentTeam : FullAuditedEntity<Guid>, IMultiTenant, IHasExtraProperties
    {
        public Guid? TenantId { get; set; }

        /// <summary>
        /// A required Guid with no foreign key or existence check here, so deleting a department
        /// leaves this value pointing at nothing.
        /// </summary>
        public Guid DepartmentId { get; set; }

        [MaxLength(64)]
        public string Name { get; set; }

        public int Index { get; set; }

        [MaxLength(2048)]
        public string Remark { get; set; }

        public ExtraPropertyDictionary ExtraProperties { get; set; }

        protected DepartmentTeam()
        {
        }

        public DepartmentTeam(
            Guid id,
            Guid?tenantId,
            Guid departmentId,
            string name,
            int index,
            string remark
        ) :
        base(id)
        {
            TenantId = tenantId;
            DepartmentId = departmentId;
            Name = name;
            Index = index;
            Remark = remark;
            // The constructor creates the extra-properties bag, but the protected ORM constructor
            // leaves it to whatever the persistence layer fills in.
            ExtraProperties = new ExtraPropertyDictionary();
        }
    }
}
