// Stand-in for ABP's Volo.Abp.MultiTenancy package (not served here): only what this module uses.
using System;

namespace Volo.Abp.MultiTenancy
{
    public interface IMultiTenant
    {
        Guid? TenantId { get; }
    }
}
