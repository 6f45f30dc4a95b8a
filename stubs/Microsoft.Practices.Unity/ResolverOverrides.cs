// Stand-in for the old Microsoft.Practices.Unity API (Unity 2.x), written from this project's callers:
// ResolverOverride / ParameterOverride as passed to Resolve, handed on to Unity 5's ParameterOverride.
using Unity5 = global::Unity;

namespace Microsoft.Practices.Unity
{
    /// <summary>解析时临时替换的值。</summary>
    public abstract class ResolverOverride
    {
        internal abstract Unity5.Resolution.ResolverOverride ToUnity5();
    }

    /// <summary>按构造函数参数名给出参数值。</summary>
    public class ParameterOverride : ResolverOverride
    {
        private readonly string _parameterName;
        private readonly object _parameterValue;

        public ParameterOverride(string parameterName, object parameterValue)
        {
            _parameterName = parameterName;
            _parameterValue = parameterValue;
        }

        internal override Unity5.Resolution.ResolverOverride ToUnity5()
        {
            return new Unity5.Resolution.ParameterOverride(_parameterName, _parameterValue);
        }
    }
}
