/*
 * Requires the client main App.config to declare an endpoint for every service contract called
 * from the client's projects, which are found by following project references transitively and
 * scanning their sources. Each call is resolved to one contract interface through the file's using
 * directives, aliases and namespace, then matched on endpoint name plus contract full name. The
 * test also requires the print service endpoint to be last and unique.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace AlmeroMain.Tests
{
    public class ConfigTests
    {
        /// <summary>仓库根（含 Enterprise.sln 的目录）</summary>
        internal static string Root()
        {
            // Walks up from the test output folder until a directory holds Enterprise.sln.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Enterprise.sln"))) dir = dir.Parent;
            return dir.FullName;
        }

        /// <summary>028 的项目引用及其传递引用（不含 stubs、resources）的目录</summary>
        private static IEnumerable<string> ReferencedParts(string root)
        {
            var seen = new HashSet<string>();
            var todo = new Stack<string>(new[] { Path.Combine(root, "028_ALMEROClientMain", "CY.Client.Main.csproj") });
            while (todo.Count > 0)
            {
                var proj = Path.GetFullPath(todo.Pop());
                // A project reached by more than one path is scanned once, and the set also stops
                // reference cycles.
                if (!seen.Add(proj)) continue;
                foreach (Match m in Regex.Matches(File.ReadAllText(proj), "ProjectReference Include=\"([^\"]+)\""))
                    todo.Push(Path.Combine(Path.GetDirectoryName(proj), m.Groups[1].Value.Replace('\\', '/')));
            }
            // The root prefix is cut off before the check, so only stubs or resources folders
            // inside the repository are excluded.
            return seen.Select(Path.GetDirectoryName).Where(d => !d.Substring(root.Length).Contains("/stubs/") && !d.Substring(root.Length).Contains("/resources/"));
        }

        /// <summary>
        /// The alternatives catch Invoke&lt;IX, ...&gt;, Invoke((IX x) =&gt; ...) and
        /// ChannelFactory&lt;IX&gt;("name"). Group c holds the contract, and group n holds the
        /// endpoint name, which only the third form has.
        /// </summary>
        private static readonly Regex Call = new Regex(
            @"Invoke\s*<\s*(?<c>[\w.]+)\s*[,>]|Invoke\s*\(\s*\(\s*(?<c>[\w.]+)\s+\w+\s*\)\s*=>|ChannelFactory\s*<\s*(?<c>[\w.]+)\s*>\s*\(\s*""(?<n>[^""]*)""");

        /// <summary>
        /// CommonServiceInvoke（009、029）以契约短名取终结点，另有以 ChannelFactory&lt;IX&gt;("名称") 自取的：餐饮客户端引用的各部分
        /// （028 的项目引用及其传递引用）源码里每个这样调用的契约，028 的 App.config 都要有同名同契约的客户端终结点；
        /// 厨打服务 IPrintService 排在最后（ConfigurationMethod.UpdateConfigs 给它厨打地址，不改成服务器地址）
        /// </summary>
        [Fact]
        public void EveryInvokedContractHasAnEndpointAndThePrintServiceComesLast()
        {
            var root = Root();
            var contracts = typeof(MELREVIO.Server.Contracts.Hotel.IHotelService).Assembly.GetTypes()
                .Where(t => t.IsInterface && t.IsDefined(typeof(ServiceContractAttribute), false))
                .ToLookup(t => t.Name);

            var expected = new HashSet<string>();
            foreach (var file in ReferencedParts(root).SelectMany(d => Directory.GetFiles(Path.Combine(d, "src"), "*.cs", SearchOption.AllDirectories)))
            {
                var text = File.ReadAllText(file);
                var usings = new HashSet<string>(Regex.Matches(text, @"^\s*using\s+([\w.]+)\s*;", RegexOptions.Multiline).Cast<Match>().Select(m => m.Groups[1].Value));
                var aliases = Regex.Matches(text, @"^\s*using\s+(\w+)\s*=\s*([\w.]+)\s*;", RegexOptions.Multiline).Cast<Match>()
                    .GroupBy(m => m.Groups[1].Value).ToDictionary(g => g.Key, g => g.First().Groups[2].Value);
                var ns = Regex.Match(text, @"namespace\s+([\w.]+)").Groups[1].Value;
                foreach (Match m in Call.Matches(text))
                {
                    var name = m.Groups["c"].Value;
                    var candidates = contracts[name.Split('.').Last()].ToList();
                    // Names that match no contract, such as other generic Invoke calls, are
                    // skipped.
                    if (candidates.Count == 0) continue;
                    var target = aliases.ContainsKey(name) ? aliases[name] : name;
                    // A qualified name must equal a full name or end one after a dot. A bare name
                    // needs a using for the contract's namespace or a file namespace inside it, as
                    // with file namespace A.B.C and contract namespace A.B. The added dots keep
                    // A.Bx from matching A.B.
                    var contract = target.Contains(".")
                        ? candidates.Where(t => t.FullName == target || t.FullName.EndsWith("." + target)).ToList()
                        : candidates.Where(t => usings.Contains(t.Namespace) || (ns + ".").StartsWith(t.Namespace + ".")).ToList();
                    // An ambiguous or unresolved contract fails with the file and name.
                    Assert.True(contract.Count == 1, file + ": " + name);
                    expected.Add((m.Groups["n"].Success ? m.Groups["n"].Value : contract[0].Name) + "|" + contract[0].FullName);
                }
            }

            var endpoints = XDocument.Load(Path.Combine(root, "028_ALMEROClientMain", "App.config")).Root
                .Element("system.serviceModel").Element("client").Elements("endpoint").ToList();
            // Sorting keeps the failure message stable across runs.
            var missing = expected.Except(endpoints.Select(e => (string)e.Attribute("name") + "|" + (string)e.Attribute("contract"))).OrderBy(x => x).ToList();
            Assert.True(missing.Count == 0, "App.config 缺终结点：" + string.Join("，", missing));
            // Requiring one known contract guards against a scan that finds nothing.
            Assert.Contains("IWSysParameterService|StockContracts.ContractsSet.IWSysParameterService", expected);
            Assert.Equal("IPrintService", (string)endpoints.Last().Attribute("name"));
            Assert.Single(endpoints, e => ((string)e.Attribute("address")).Contains("PrintService"));
        }
    }
}
