// Stand-in for ABP's Volo.Abp.Data package (not served here): only what this module uses.
using System.Collections.Generic;

namespace Volo.Abp.Data
{
    public class ExtraPropertyDictionary : Dictionary<string, object>
    {
    }

    public interface IHasExtraProperties
    {
        ExtraPropertyDictionary ExtraProperties { get; }
    }
}
