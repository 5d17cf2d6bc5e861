/*
 * A tenant's employee record that ties a person to a required department, an optional team and a
 * required type by Guid. It holds identity and contact strings, image links, gender, a remark, a
 * flag and optional start and end times. Alongside the Guid key it keeps a long AutoId that
 * IEmployeeRepository can look up and issue. Both constructors follow the same pattern as the
 * other entities: the public one fills every field and starts extra properties empty, and the
 * protected one is left for the ORM.
 */
using System;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.Data;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.OrganizationUnit.Enums;

namespace Zalvotia.Ics.OrganizationUnit.Employees
{
    public class Employee : FullAuditedEntity<Guid>, IMultiTenant, IHasExtraProperties
    {
        public Guid? TenantId { get; set; }

        public Guid DepartmentId { get; set; }
        
        /// <summary>
        /// Nullable where DepartmentId is not, so an employee can sit in a department without
        /// belonging to any team.
        /// </summary>
        public Guid? TeamId { get; set; }

        public Guid TypeId { get; set; }

        [MaxLength(64)]
        public string Name { get; set; }

        /// <summary>
        /// Code is looked up per tenant by IEmployeeRepository.GetAsync(tenantId, code), but this
        /// class enforces no uniqueness for it.
        /// </summary>
        [MaxLength(64)]
        public string Code { get; set; }

        [MaxLength(2048)]
        public string ImageUrl { get; set; }

        [MaxLength(2048)]
        public string HeadImageUrl { get; set; }

        [MaxLength(64)]
        public string IdCard { get; set; }
 
        [MaxLength(64)]
        public string Phone { get; set; }

        [MaxLength(64)]
        public string CardNo { get; set; }

        [MaxLength(64)]
        public string SpecialNo { get; set; }

        /// <summary>
        /// The identity attribute tells EF Core that the database produces this number when the row
        /// is inserted.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long AutoId { get; set; }

        public EmployeeGender Gender { get; set; }

        [MaxLength(1024)]
        public string Remark { get; set; }

        public bool IsEdu { get; set; }

        /// <summary>
        /// EntryTime and EndTime are each optional, and nothing here requires EndTime to fall after
        /// EntryTime.
        /// </summary>
        public DateTime? EntryTime { get; set; }

        public DateTime? EndTime { get; set; }

        public ExtraPropertyDictionary ExtraProperties { get; set; }

        protected Employee()
        {

        }

        public Employee(
            Guid id,
            Guid? tenantId,
            Guid departmentId,
            Guid? teamId,
            Guid typeId,
            string name,
            string code,
            string imageUrl,
            string headImageUrl,
            string idCard,
            string phone,
            string cardNo,
            string specialNo,
            long autoId,
            EmployeeGender gender,
            string remark,
            bool isEdu,
            DateTime? entryTime,
            DateTime? endTime
        ) :
        base(id)
        {
            TenantId = tenantId;
            DepartmentId = departmentId;
            TeamId = teamId;
            TypeId = typeId;
            Name = name;
            Code = code;
            ImageUrl = imageUrl;
            HeadImageUrl = headImageUrl;
            IdCard = idCard;
            Phone = phone;
            CardNo = cardNo;
            SpecialNo = specialNo;
            // The caller-supplied number is stored on the object as given, since this constructor
            // does no validation.
            AutoId = autoId;
            Gender = gender;
            Remark = remark;
            IsEdu = isEdu;
            EntryTime = entryTime;
            EndTime = endTime;
            ExtraProperties = new ExtraPropertyDictionary();
        }

    }
}
