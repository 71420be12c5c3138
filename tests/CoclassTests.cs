/*
 * Checks, for each coclass and its dispatch interface, that every interface method has a coclass
 * method with the same name and parameter types carrying the same DispId. Both sides become
 * strings of the form "Class.Method id", so a failing assert names the mismatched method.
 */
namespace SuperLegendLib.Tests
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Xunit;

    public class CoclassTests
    {
        [Fact]
        public void CoclassMethodsCarryTheDispIdsOfTheirDispatchInterface()
        {
            Type[][] pairs =
            {
                new[] { typeof(SuperLegendClass), typeof(_DSuperLegend) },
                new[] { typeof(SuperLegendListClass), typeof(_DSuperLegendList) },
                new[] { typeof(SuperLegendComboBoxClass), typeof(_DSuperLegendComboBox) },
            };
            foreach (Type[] pair in pairs)
            {
                MethodInfo[] declared = pair[1].GetMethods();
                string[] expected = declared.Select(m => pair[0].Name + "." + m.Name + " " + DispIdOf(m)).ToArray();
                // The lookup uses the interface method's parameter types, so overloads pair up
                // correctly; if no coclass method matches, GetMethod returns null and DispIdOf
                // throws, failing the test.
                string[] actual = declared.Select(m => pair[0].Name + "." + m.Name + " " + DispIdOf(pair[0].GetMethod(m.Name, m.GetParameters().Select(p => p.ParameterType).ToArray()))).ToArray();
                Assert.Equal(expected, actual);
            }
        }

        private static int DispIdOf(MethodInfo method)
        {
            return method.GetCustomAttribute<DispIdAttribute>().Value;
        }
    }
}
