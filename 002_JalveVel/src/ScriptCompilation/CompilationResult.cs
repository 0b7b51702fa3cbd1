using Microsoft.CodeAnalysis.Emit;

namespace JalveVel.ScriptCompilation
{
    /// <summary>
    /// The outcome of compiling chart scripts: the compiler's result with its diagnostics, and
    /// what the security check refused. A compile succeeds only when the compiler succeeded and
    /// nothing was refused.
    /// </summary>
    public class CompilationResult
    {
        public CompilationResult(EmitResult emitResult, List<string> securityViolations, byte[] assemblyImage)
        {
            EmitResult = emitResult;
            SecurityViolations = securityViolations ?? new List<string>();
            AssemblyImage = assemblyImage;
        }

        public bool Success => EmitResult != null && EmitResult.Success && SecurityViolations.Count == 0;

        public EmitResult EmitResult { get; }

        /// <summary>What the security check refused, one line each ("System.IO.File: file access is not allowed in scripts").</summary>
        public List<string> SecurityViolations { get; }

        /// <summary>The compiled library when the compile succeeded, otherwise null.</summary>
        internal byte[] AssemblyImage { get; }
    }
}
