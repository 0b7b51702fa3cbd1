using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using JalveVel.Core;
using JalveVel.Edge.Scripting;
using JalveVel.ScriptCompilation;

namespace JalveVel.Controls.BarChart
{
    /// <summary>
    /// A script library file (the chart script XML) and each namespace or group in it. The file's
    /// root is a namespace, usually "FML"; a namespace holds namespaces, groups and scripts, and a
    /// group (GroupOnly) only arranges scripts inside its namespace. A script compiles to a class
    /// in the namespace path of its non-group spaces ("FML.My"), and is referred to by that path
    /// without "FML" ("My.RSI2"). Sharing says how charts that use the scripts may pass them on.
    /// </summary>
    public class FormulaSpace : IDataErrorInfo
    {
        private static readonly Regex validName = new Regex("^[A-Za-z_][A-Za-z0-9_]*$");

        private FormulaSpaceCollection namespaces;
        private FormulaProgramCollection programs;

        public FormulaSpace()
        {
            Namespaces = new FormulaSpaceCollection();
            Programs = new FormulaProgramCollection();
            Versions = new List<string>();
        }

        public FormulaSpace(string name)
            : this()
        {
            Name = name;
        }

        /// <summary>A deep copy (spaces, scripts and parameters) that belongs to no parent yet.</summary>
        public FormulaSpace(FormulaSpace other)
            : this()
        {
            Name = other.Name;
            Description = other.Description;
            GroupOnly = other.GroupOnly;
            Sharing = other.Sharing;
            Versions = other.Versions.ToList();
            foreach (FormulaSpace space in other.Namespaces)
                AddFormulaSpace(new FormulaSpace(space));
            foreach (FormulaProgram program in other.Programs)
                AddFormulaProgram(new FormulaProgram(program));
        }

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>A group arranges scripts and adds nothing to their namespace.</summary>
        public bool GroupOnly { get; set; }

        /// <summary>The sharing declared on this space ("embed", "view", "ref", "none"), or null to inherit.</summary>
        public string Sharing { get; set; }

        public FormulaSpace Parent { get; internal set; }

        /// <summary>The program versions that have opened the file for editing, oldest first (kept on the root).</summary>
        public List<string> Versions { get; private set; }

        /// <summary>The file the root was last read from or written to.</summary>
        public string FileName { get; private set; }

        public FormulaSpaceCollection Namespaces
        {
            get { return namespaces; }
            set
            {
                namespaces = value ?? new FormulaSpaceCollection();
                namespaces.Owner = this;
                foreach (FormulaSpace space in namespaces)
                    space.Parent = this;
            }
        }

        public FormulaProgramCollection Programs
        {
            get { return programs; }
            set
            {
                programs = value ?? new FormulaProgramCollection();
                programs.Owner = this;
                foreach (FormulaProgram program in programs)
                    program.Parent = this;
            }
        }

        public void AddFormulaProgram(FormulaProgram program)
        {
            Programs.Add(program);
            program.Parent = this;
        }

        public void AddFormulaSpace(FormulaSpace space)
        {
            Namespaces.Add(space);
            space.Parent = this;
        }

        /// <summary>Takes the space out of its parent.</summary>
        public void Remove()
        {
            Parent?.Namespaces.Remove(this);
            Parent = null;
        }

        /// <summary>The outermost space.</summary>
        public FormulaSpace Root
        {
            get
            {
                FormulaSpace s = this;
                while (s.Parent != null)
                    s = s.Parent;
                return s;
            }
        }

        /// <summary>The C# namespace of the scripts in this space: the names of the non-group spaces from the root.</summary>
        public string NamespaceName
        {
            get
            {
                var names = new List<string>();
                for (FormulaSpace s = this; s != null; s = s.Parent)
                    if (!s.GroupOnly)
                        names.Insert(0, s.Name);
                return string.Join(".", names);
            }
        }

        /// <summary>This space when it is a namespace, otherwise the namespace its groups are in.</summary>
        internal FormulaSpace NamespaceSpace
        {
            get
            {
                FormulaSpace s = this;
                while (s.GroupOnly && s.Parent != null)
                    s = s.Parent;
                return s;
            }
        }

        /// <summary>The scripts of this namespace: its own and those of its groups, not of the namespaces inside it.</summary>
        internal IEnumerable<FormulaProgram> ProgramsOfNamespace()
        {
            foreach (FormulaProgram p in Programs)
                yield return p;
            foreach (FormulaSpace s in Namespaces.Where(s => s.GroupOnly))
                foreach (FormulaProgram p in s.ProgramsOfNamespace())
                    yield return p;
        }

        /// <summary>Every script in this space and below, in file order.</summary>
        public IEnumerable<FormulaProgram> AllPrograms()
        {
            foreach (FormulaSpace s in Namespaces)
                foreach (FormulaProgram p in s.AllPrograms())
                    yield return p;
            foreach (FormulaProgram p in Programs)
                yield return p;
        }

        /// <summary>
        /// The space the designer shows: from this space down through the namespaces that hold
        /// nothing but one other namespace, so "FML" holding only "My" shows "My".
        /// </summary>
        public FormulaSpace FindDeepestNonGroupFormulaSpace()
        {
            FormulaSpace s = this;
            while (s.Programs.Count == 0 && s.Namespaces.Count == 1 && !s.Namespaces[0].GroupOnly)
                s = s.Namespaces[0];
            return s;
        }

        /// <summary>The script whose class holds the line (0-based) of the source of the last compile, or null.</summary>
        public FormulaProgram GetProgramByLineNum(int lineNum)
        {
            return AllPrograms().FirstOrDefault(p => p.FirstLine >= 0 && lineNum >= p.FirstLine && lineNum <= p.LastLine);
        }

        /// <summary>
        /// The sharing that applies to the space: its own, else that of the nearest space above
        /// that declares one, else the default for the file's name (see ChartScriptSharing).
        /// </summary>
        public string EffectiveSharing()
        {
            for (FormulaSpace s = this; s != null; s = s.Parent)
                if (!string.IsNullOrWhiteSpace(s.Sharing))
                    return s.Sharing.Trim();
            return ChartScriptSharing.ToWire(ChartScriptSharing.DefaultForFile(Root.FileName));
        }

        /// <summary>Records on the root that this program version has opened the file.</summary>
        public void AddVersion()
        {
            FormulaSpace root = Root;
            string version = VersionHelper.GetCurrentVersion().ToString();
            if (root.Versions.Count == 0 || root.Versions[root.Versions.Count - 1] != version)
                root.Versions.Add(version);
        }

        /// <summary>A new file: the FML root holding one empty namespace.</summary>
        public static FormulaSpace CreateNewDomainTree()
        {
            var root = new FormulaSpace("FML");
            root.AddFormulaSpace(new FormulaSpace("NewNamespace"));
            return root;
        }

        /// <summary>
        /// Compiles every script below this space into a script library DLL at the path (see
        /// ScriptCompiler). A library written to the compiled scripts folder is loaded at once, so
        /// its scripts are in the script library as soon as the compile succeeds.
        /// </summary>
        public CompilationResult Compile(string dllPath)
        {
            CompilationResult result = ScriptCompiler.Compile(this, dllPath);
            if (result.Success && !string.IsNullOrEmpty(dllPath) && PluginManager.IsInCompiledDir(dllPath))
                PluginManager.LoadNow(dllPath);
            return result;
        }

        #region File

        /// <summary>The script library in the file, or null when there is no such file; InvalidDataException for a file that is no script library.</summary>
        public static FormulaSpace Read(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return null;
            XDocument doc = XDocument.Load(path);
            if (doc.Root?.Name != "FormulaSpace")
                throw new InvalidDataException(path + " is not a chart script file.");
            FormulaSpace root = readSpace(doc.Root);
            root.FileName = path;
            foreach (FormulaProgram p in root.AllPrograms())
                p.RememberParameterOrder();
            return root;
        }

        /// <summary>Writes the whole file this space belongs to.</summary>
        public void Write(string path)
        {
            FormulaSpace root = Root;
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(dir);
            new XDocument(new XDeclaration("1.0", "utf-8", null), writeSpace(root)).Save(path);
            root.FileName = path;
        }

        /// <summary>
        /// Writes the file after its library was compiled (PluginManager.GetCompiledFilename): the
        /// file takes the library's time, so the rebuild scan finds it up to date.
        /// </summary>
        public void WriteWithLibrary(string path)
        {
            Write(path);
            File.SetLastWriteTimeUtc(path, File.GetLastWriteTimeUtc(PluginManager.GetCompiledFilename(path)));
        }

        private static FormulaSpace readSpace(XElement e)
        {
            var space = new FormulaSpace((string)e.Attribute("Name") ?? "")
            {
                GroupOnly = (bool?)e.Attribute("GroupOnly") ?? false,
                Sharing = (string)e.Attribute("Sharing"),
                Description = (string)e.Element("Description") ?? ""
            };
            XElement versions = e.Element("Versions");
            if (versions != null)
                space.Versions.AddRange(versions.Elements("Version").Select(v => v.Value));
            foreach (XElement child in e.Elements("FormulaSpace"))
                space.AddFormulaSpace(readSpace(child));
            foreach (XElement child in e.Elements("FormulaProgram"))
                space.AddFormulaProgram(readProgram(child));
            return space;
        }

        private static FormulaProgram readProgram(XElement e)
        {
            var program = new FormulaProgram
            {
                Name = (string)e.Attribute("Name") ?? "",
                FullName = (string)e.Attribute("FullName") ?? "",
                Hidden = (bool?)e.Attribute("Hidden") ?? false,
                Description = (string)e.Element("Description") ?? "",
                Code = (string)e.Element("Code") ?? ""
            };
            foreach (XElement p in e.Elements("Param"))
            {
                Enum.TryParse((string)p.Attribute("Type") ?? "", true, out FormulaParamType type);
                program.AddParam(new FormulaParam((string)p.Attribute("Name") ?? "", (string)p.Attribute("Default") ?? "",
                    (string)p.Attribute("Min") ?? "", (string)p.Attribute("Max") ?? "", (string)p.Attribute("Description") ?? "", type));
            }
            return program;
        }

        private static XElement writeSpace(FormulaSpace space)
        {
            var e = new XElement("FormulaSpace", new XAttribute("Name", space.Name ?? ""));
            if (space.GroupOnly)
                e.Add(new XAttribute("GroupOnly", true));
            if (!string.IsNullOrWhiteSpace(space.Sharing))
                e.Add(new XAttribute("Sharing", space.Sharing.Trim()));
            if (!string.IsNullOrEmpty(space.Description))
                e.Add(new XElement("Description", space.Description));
            if (space.Parent == null && space.Versions.Count > 0)
                e.Add(new XElement("Versions", space.Versions.Select(v => new XElement("Version", v))));
            foreach (FormulaSpace child in space.Namespaces)
                e.Add(writeSpace(child));
            foreach (FormulaProgram program in space.Programs)
            {
                var pe = new XElement("FormulaProgram", new XAttribute("Name", program.Name ?? ""));
                if (!string.IsNullOrEmpty(program.FullName))
                    pe.Add(new XAttribute("FullName", program.FullName));
                if (program.Hidden)
                    pe.Add(new XAttribute("Hidden", true));
                pe.Add(new XElement("Description", program.Description ?? ""));
                pe.Add(new XElement("Code", new XCData(program.Code ?? "")));
                foreach (FormulaParam p in program.Params)
                    pe.Add(new XElement("Param", new XAttribute("Name", p.Name ?? ""), new XAttribute("Default", p.DefaultValue ?? ""),
                        new XAttribute("Min", p.MinValue ?? ""), new XAttribute("Max", p.MaxValue ?? ""),
                        new XAttribute("Type", p.ParamType.ToString()), new XAttribute("Description", p.Description ?? "")));
                e.Add(pe);
            }
            return e;
        }

        #endregion

        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                if (columnName != nameof(Name))
                    return "";
                if (!validName.IsMatch(Name ?? ""))
                    return "The name must start with a letter and contain only letters, digits and underscores.";
                if (Parent != null && Parent.Namespaces.Count(s => string.Equals(s.Name, Name, StringComparison.OrdinalIgnoreCase)) > 1)
                    return "Another namespace or group here has the same name.";
                return "";
            }
        }

        string IDataErrorInfo.Error => "";

        public override string ToString() => Name;
    }
}
