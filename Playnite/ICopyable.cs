using System.Collections.Generic;

namespace Playnite
{
    /// <summary>
    /// A library record that can be copied and compared with another record of its kind.
    /// </summary>
    public interface ICopyable<T>
    {
        T GetCopy();

        HashSet<string> GetDiffProperties(T target);
    }
}
