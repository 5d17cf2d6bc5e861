/*
 * A tenant's vehicle record with ABP audit and soft-delete fields, tied to a department and a type
 * by required Guids. It stores a name, a code, an image link, a remark and three identity or
 * contact strings, each capped at 64 or 2048 characters. Unlike Employee, it has no team, no extra
 * properties and no database-generated number. The public constructor assigns every field, and the
 * ORM uses the protected one.
 */
using System;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using System.ComponentModel.DataAnnotations;


namespace Zalvotia.Ics.OrganizationUnit.Vehicles
{
    public class Vehicle : FullAuditedEntity<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        public Guid DepartmentId { get; set; }

        /// <summary>
        /// TypeId is a bare Guid, and nothing here shows which type table it refers to.
        /// </summary>
        public Guid TypeId { get; set; }

        [MaxLength(64)]
        public string Name { get; set; }

        [MaxLength(64)]
        public string Code { get; set; }

        [MaxLength(2048)]
        public string HeadImageUrl { get; set; }

        [MaxLength(2048)]
        public string Remark { get; set; }

        [MaxLength(64)]
        public string IdCard { get; set; }

        [MaxLength(64)]
        public string Phone { get; set; }

        [MaxLength(64)]
        public string CardNo { get; set; }

        /// <summary>
        /// The ORM uses this parameterless constructor when it rebuilds a row.
        /// </summary>
        protected Vehicle()
        {
        }

        public Vehicle(
            Guid id,
            Guid? tenantId,
            Guid departmentId,
            Guid typeId,
            string name,
            string code,
            string headImageUrl,
            string remark,
            string idCard,
            string phone,
            string cardNo
        ) :
        base(id)
        {
            // Each argument is copied straight to its property with no trimming or length check,
            // so the MaxLength limits only apply where the persistence layer or validation
            // enforces them.
            TenantId = tenantId;
            DepartmentId = departmentId;
            TypeId = typeId;
            Name = name;
            Code = code;
            HeadImageUrl = headImageUrl;
            Remark = remark;
            IdCard = idCard;
            Phone=phone;
            CardNo=cardNo;
        }
    }
}
