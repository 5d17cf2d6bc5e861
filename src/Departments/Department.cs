/*
 * A department record for one tenant, which inherits ABP's creation, modification and soft-delete
 * auditing. It links to a parent by Guid and holds a name, a sort position, a remark and an open
 * bag of extra properties. Callers build it through the public constructor, and the protected one
 * lets the ORM rebuild stored rows.
 */
using System;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.Data;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using System.ComponentModel.DataAnnotations;


namespace Zalvotia.Ics.OrganizationUnit.Departments
{
    public class Department : FullAuditedEntity<Guid>, IMultiTenant, IHasExtraProperties
    {
        public Guid? TenantId { get; set; }

        /// <summary>
        /// Not nullable, so every department carries some parent Guid, and this class never checks
        /// it against an existing department.
        /// </summary>
        public Guid ParentId { get; set; }

        [MaxLength(64)]
        public string Name { get; set; }

        /// <summary>
        /// A plain integer position with no range or uniqueness check here, so two siblings may
        /// share one value.
        /// </summary>
        public int Index { get; set; }

        [MaxLength(2048)]
        public string Remark { get; set; }

        public ExtraPropertyDictionary ExtraProperties { get; set; }

        protected Department()
        {
        }

        public Department(
            Guid id,
            Guid?tenantId,
            Guid parentId,
            string name,
            int index,
            string remark
        ) :
        base(id)
        {
            TenantId = tenantId;
            ParentId = parentId;
            Name = name;
            Index = index;
            Remark = remark;
            // Starts empty rather than null, so extra properties can be read or added without a
            // null check.
            ExtraProperties = new ExtraPropertyDictionary();
        }
    }
}
