using System.Reflection;
using JalveVel.Controls.BarChart;
using JalveVel.Edge.Scripting;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.CodeAnalysis.Emit;

namespace JalveVel.ScriptCompilation
{
    /// <summary>
    /// Compiles chart scripts with Roslyn into a script library, after a security check: a script
    /// computes series from the bars it is given, so it may not touch files, the network, other
    /// processes, the machine's settings or native code, nor reach around the check by reflection.
    /// </summary>
    internal static class ScriptCompiler
    {
        // Namespaces a script may not use, and what using them would give it.
        private static readonly (string Namespace, string What)[] forbiddenNamespaces =
        {
            ("System.IO", "file access"),
            ("System.Net", "network access"),
            ("System.Web", "network access"),
            ("System.Reflection", "reflection"),
            ("System.Runtime.InteropServices", "native code"),
            ("System.Runtime.Remoting", "remote objects"),
            ("System.Security", "security settings"),
            ("System.CodeDom", "compiling code"),
            ("Microsoft.Win32", "registry and system access"),
        };

        // Types outside those namespaces a script may not use.
        private static readonly (string Type, string What)[] forbiddenTypes =
        {
            ("System.Diagnostics.Process", "starting processes"),
            ("System.Diagnostics.ProcessStartInfo", "starting processes"),
            ("System.Activator", "reflection"),
            ("System.AppDomain", "loading code"),
            ("System.Environment", "process and machine access"),
        };

        // The members of System.Type a script may use; the rest is reflection.
        private static readonly HashSet<string> allowedTypeMembers = new HashSet<string>
        {
            "Name", "FullName", "Namespace", "ToString", "Equals", "GetHashCode", "op_Equality", "op_Inequality"
        };

        /// <summary>
        /// Compiles every script below the space. With a path the library is written there when
        /// the compile succeeds; without one it is only kept in the result (an ad-hoc compile).
        /// </summary>
        public static CompilationResult Compile(FormulaSpace space, string dllPath)
        {
            string source = ScriptCodeGenerator.GenerateLibrarySource(space);
            string baseName = string.IsNullOrEmpty(dllPath) ? "AdHocScripts" : Path.GetFileNameWithoutExtension(dllPath);
            // Each compile gets its own assembly name, so a library compiled again while the
            // program runs loads beside the older copy.
            string assemblyName = baseName + "_" + DateTime.UtcNow.Ticks;

            SyntaxTree tree = CSharpSyntaxTree.ParseText(source, new CSharpParseOptions(LanguageVersion.Latest));
            CSharpCompilation compilation = CSharpCompilation.Create(assemblyName, new[] { tree }, references(),
                new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary, optimizationLevel: OptimizationLevel.Release, allowUnsafe: false));

            List<string> violations = CheckSecurity(compilation, tree);

            using (var stream = new MemoryStream())
            {
                EmitResult emitResult = compilation.Emit(stream);
                byte[] image = null;
                if (emitResult.Success && violations.Count == 0)
                {
                    image = stream.ToArray();
                    if (!string.IsNullOrEmpty(dllPath))
                        File.WriteAllBytes(dllPath, image);
                }
                return new CompilationResult(emitResult, violations, image);
            }
        }

        private static List<MetadataReference> references()
        {
            var assemblies = new[]
            {
                typeof(object).Assembly, typeof(Uri).Assembly, typeof(Enumerable).Assembly,
                typeof(System.Drawing.Color).Assembly, typeof(FormulaBase).Assembly
            };
            return assemblies.Select(a => a.Location).Where(l => !string.IsNullOrEmpty(l)).Distinct()
                .Select(l => (MetadataReference)MetadataReference.CreateFromFile(l)).ToList();
        }

        /// <summary>Every namespace, type and member of the source the scripts may not use, one message each.</summary>
        internal static List<string> CheckSecurity(CSharpCompilation compilation, SyntaxTree tree)
        {
            var violations = new List<string>();
            SemanticModel model = compilation.GetSemanticModel(tree);
            foreach (SimpleNameSyntax name in tree.GetRoot().DescendantNodes().OfType<SimpleNameSyntax>())
            {
                SymbolInfo info = model.GetSymbolInfo(name);
                ISymbol symbol = info.Symbol ?? info.CandidateSymbols.FirstOrDefault();
                // A namespace is reported where a using names it; elsewhere the type used from it is.
                if (symbol is INamespaceSymbol && name.FirstAncestorOrSelf<UsingDirectiveSyntax>() == null)
                    continue;
                string what = forbiddenUse(symbol, out string display);
                if (what == null)
                    continue;
                string message = display + ": " + what + " is not allowed in scripts";
                if (!violations.Contains(message))
                    violations.Add(message);
            }
            return violations;
        }

        // What a use of the symbol would give the script when it is forbidden, otherwise null.
        private static string forbiddenUse(ISymbol symbol, out string display)
        {
            display = symbol?.ToDisplayString();
            switch (symbol)
            {
                case null:
                    return null;
                case INamespaceSymbol ns:
                    return forbiddenNamespace(ns.ToDisplayString());
                case ITypeSymbol type:
                    return forbiddenType(type, out display);
                case IMethodSymbol method when method.MethodKind == MethodKind.Constructor:
                    return forbiddenType(method.ContainingType, out display);
                default:
                    if (symbol.ContainingType == null)
                        return null;
                    string what = forbiddenType(symbol.ContainingType, out string typeDisplay);
                    if (what == null && symbol.ContainingType.SpecialType == SpecialType.None
                        && symbol.ContainingType.ToDisplayString() == "System.Type" && !allowedTypeMembers.Contains(symbol.Name))
                        what = "reflection";
                    if (what == null)
                    {
                        ITypeSymbol result = (symbol as IMethodSymbol)?.ReturnType ?? (symbol as IPropertySymbol)?.Type ?? (symbol as IFieldSymbol)?.Type;
                        if (result != null)
                            what = forbiddenType(result, out typeDisplay);
                    }
                    return what;
            }
        }

        private static string forbiddenType(ITypeSymbol type, out string display)
        {
            display = type.ToDisplayString();
            if (type is IArrayTypeSymbol array)
                return forbiddenType(array.ElementType, out display);
            if (type is INamedTypeSymbol named && named.IsGenericType)
                foreach (ITypeSymbol argument in named.TypeArguments)
                {
                    string what = forbiddenType(argument, out string argumentDisplay);
                    if (what != null)
                    {
                        display = argumentDisplay;
                        return what;
                    }
                }
            string full = type.OriginalDefinition.ToDisplayString();
            foreach (var (typeName, what) in forbiddenTypes)
                if (full == typeName)
                    return what;
            return type.ContainingNamespace == null ? null : forbiddenNamespace(type.ContainingNamespace.ToDisplayString());
        }

        private static string forbiddenNamespace(string ns)
        {
            foreach (var (name, what) in forbiddenNamespaces)
                if (ns == name || ns.StartsWith(name + ".", StringComparison.Ordinal))
                    return what;
            return null;
        }
    }
}
