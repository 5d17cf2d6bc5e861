/*
 * Registers the domain layer as an ABP module that loads after the DDD domain module and this
 * module's shared module.
 */
using Volo.Abp.Domain;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.OrganizationUnit
{
    [DependsOn(
        typeof(AbpDddDomainModule),
        typeof(OrganizationUnitDomainSharedModule))]
    public class OrganizationUnitDomainModule : AbpModule
    {
    }
}
