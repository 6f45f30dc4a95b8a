/*
 * Reads the main client assembly with Mono.Cecil and rebuilds each view table from the IL pattern
 * that loads an enum value, loads a view type token and calls Add. The rebuilt tables are keyed by
 * enum type. They are checked for the expected set of enums and full coverage of values 1 to 4.
 * They are also checked for key names equal to view class names, for no repeated key or view, and
 * for compiled XAML on every view or one of its bases.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Xunit;

namespace ClientMain.Tests
{
    /// <summary>
    /// 各模块的视图表（ViewPairList、LinkViewPairList）：ViewKey 按键名在子容器里登记视图、导航时又按同一名称找视图，
    /// 模块的顶部导航、二级导航、状态栏与首页是枚举值 1 到 4。视图类型派生自 WPF 控件，Mono 载入不了，故读程序集的 IL
    /// （每条 Add(枚举值, typeof(视图))）而不执行
    /// </summary>
    public class TableTests
    {
        [Fact]
        public void EachKeyNamesABuiltViewOnce()
        {
            var path = typeof(MELREVIO.Client.Main.ViewPairList).Assembly.Location;
            // The resolver searches the assembly's own folder, so base types and enums in
            // referenced assemblies can be resolved.
            var resolver = new DefaultAssemblyResolver();
            resolver.AddSearchDirectory(Path.GetDirectoryName(path));
            var module = ModuleDefinition.ReadModule(path, new ReaderParameters { AssemblyResolver = resolver });

            var tables = new Dictionary<string, List<Tuple<string, TypeReference>>>();
            foreach (var list in new[] { "MELREVIO.Client.Main.ViewPairList", "MELREVIO.Client.Main.LinkViewPairList" })
            {
                foreach (var method in module.GetType(list).Methods.Where(m => m.HasBody))
                {
                    var code = method.Body.Instructions;
                    // i starts at 1 and stops two short of the end, so code[i - 1] and code[i + 2]
                    // always exist; the instruction between the token and Add is not checked.
                    for (var i = 1; i + 2 < code.Count; i++)
                    {
                        var add = code[i + 2].Operand as MethodReference;
                        if (code[i].OpCode != OpCodes.Ldtoken || add == null || add.Name != "Add") continue;
                        // The enum comes from the first generic argument of the collection type
                        // that Add belongs to.
                        var enumType = ((GenericInstanceType)add.DeclaringType).GenericArguments[0].Resolve();
                        // Matches the enum field by the integer loaded just before the type token;
                        // ldc.i4.3, for example, gives 3 and picks the field whose constant is 3.
                        var key = enumType.Fields.SingleOrDefault(f => f.HasConstant && Convert.ToInt32(f.Constant) == Value(code[i - 1]));
                        Assert.True(key != null, enumType.Name + " 里没有值 " + Value(code[i - 1]));
                        List<Tuple<string, TypeReference>> table;
                        if (!tables.TryGetValue(enumType.Name, out table)) tables[enumType.Name] = table = new List<Tuple<string, TypeReference>>();
                        table.Add(Tuple.Create(key.Name, (TypeReference)code[i].Operand));
                    }
                }
            }

            // Ordinal order keeps the comparison independent of the current culture.
            Assert.Equal(new[] { "CKViews", "FinanceViews", "GuestViews", "HTViews", "HotelViews", "MarketViews", "QTViews", "ReportViews", "ReserveViews", "RoomsViews", "SmsViews", "UnitViews", "VipViews" },
                tables.Keys.OrderBy(k => k, StringComparer.Ordinal));
            var unbuilt = new List<string>();
            foreach (var table in tables)
            {
                var enumType = module.GetType("MELREVIO.Client.Main." + table.Key);
                // 导航栏与首页（1 到 4）都在表里
                var bars = enumType.Fields.Where(f => f.HasConstant && Convert.ToInt32(f.Constant) >= 1 && Convert.ToInt32(f.Constant) <= 4).Select(f => f.Name);
                Assert.Empty(bars.Except(table.Value.Select(p => p.Item1)));
                foreach (var pair in table.Value)
                {
                    var where = table.Key + "." + pair.Item1;
                    // 键名即视图类名（导航按名称找视图）
                    Assert.Equal(where, table.Key + "." + pair.Item2.Name);
                    if (!Built(pair.Item2.Resolve()))
                        unbuilt.Add(where);
                }
                // Each key and each view type may appear only once per enum table.
                Assert.Empty(table.Value.GroupBy(p => p.Item1).Where(g => g.Count() > 1).Select(g => table.Key + "." + g.Key));
                Assert.Empty(table.Value.GroupBy(p => p.Item2.FullName).Where(g => g.Count() > 1).Select(g => table.Key + ": " + g.Key));
            }
            // 视图（或它所派生的视图，如 025 的各“综合”报表）编译了 XAML
            Assert.True(unbuilt.Count == 0, "没有编译 XAML 的视图：" + string.Join("，", unbuilt));
        }

        /// <summary>编译了 XAML 的类：XAML 编译器生成的 IComponentConnector 与 InitializeComponent</summary>
        private static bool Built(TypeDefinition view)
        {
            // Walks the base chain and stops at types in System. namespaces or when no base
            // remains, so a view that inherits compiled XAML counts as built.
            for (; view != null && !view.Namespace.StartsWith("System."); view = view.BaseType == null ? null : view.BaseType.Resolve())
                if (view.Interfaces.Any(x => x.InterfaceType.FullName == "System.Windows.Markup.IComponentConnector") && view.Methods.Any(m => m.Name == "InitializeComponent"))
                    return true;
            return false;
        }

        private static int Value(Instruction i)
        {
            // ldc.i4.s carries a signed byte and ldc.i4 a full int; any other opcode is taken as a
            // short form, so ldc.i4.5 gives 5 from its distance to ldc.i4.0.
            if (i.OpCode == OpCodes.Ldc_I4_S) return (sbyte)i.Operand;
            if (i.OpCode == OpCodes.Ldc_I4) return (int)i.Operand;
            return i.OpCode.Code - Code.Ldc_I4_0;
        }
    }
}
