// Stand-in for ABP's Volo.Abp.Ddd.Domain package (not served here): only what this module uses.
using Volo.Abp.Modularity;

namespace Volo.Abp.Domain
{
    public class AbpDddDomainModule : AbpModule
    {
    }
}

namespace Volo.Abp.Domain.Entities
{
    public abstract class Entity<TKey>
    {
        public virtual TKey Id { get; protected set; }

        protected Entity()
        {
        }

        protected Entity(TKey id)
        {
            Id = id;
        }
    }
}

namespace Volo.Abp.Domain.Entities.Auditing
{
    /// <summary>
    /// Holds only IsDeleted here; ABP's FullAuditedEntity also has creation, modification and
    /// deletion audit properties.
    /// </summary>
    public abstract class FullAuditedEntity<TKey> : Entity<TKey>
    {
        public virtual bool IsDeleted { get; set; }

        protected FullAuditedEntity()
        {
        }

        protected FullAuditedEntity(TKey id) : base(id)
        {
        }
    }
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity, TKey>
    {
    }
}
