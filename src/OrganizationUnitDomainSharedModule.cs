/*
 * An ABP module that declares no dependencies and overrides nothing.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.OrganizationUnit
{
    public class OrganizationUnitDomainSharedModule : AbpModule
    {
    }
}
