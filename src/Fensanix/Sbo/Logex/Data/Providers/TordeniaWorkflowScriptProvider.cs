/*
 * Checks a workflow script's C# source by compiling it in memory before storing it.
 * UpdateSourceFromFileAndCompile parses the file and compiles it as a library against each
 * assembly path the runtime lists in TRUSTED_PLATFORM_ASSEMBLIES. If emit fails it throws with the
 * error diagnostics, so Source is set, and saved through a new provider on the passed connection,
 * only for source that compiles.
 */
using System;
using System.IO;
using System.Linq;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables;
using Fensanix.Sbo.Logex.Data.BusinessObjects;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Emit;

namespace Fensanix.Sbo.Logex.Data.Providers
{
    public class TordeniaWorkflowScriptProvider : TordeniaDbBOProvider<TordeniaWorkflowScript>
    {
        public TordeniaWorkflowScriptProvider(TordeniaDbConnection conn)
            : base(conn, TordeniaDataInternalKeyColumnsV2Table.Columns.InternalKey.NAME)
        {
        }

        /// <summary>
        /// Compiles the file's C# source against the program's assemblies and, when it compiles,
        /// stores it on the script and updates the script on the connection.
        /// </summary>
        public void UpdateSourceFromFileAndCompile(TordeniaWorkflowScript script, string sourceFilePath, TordeniaDbConnection conn)
        {
            string source = File.ReadAllText(sourceFilePath);
            CSharpCompilation compilation = CSharpCompilation.Create(Path.GetFileNameWithoutExtension(sourceFilePath),
                new[] { CSharpSyntaxTree.ParseText(source, path: sourceFilePath) },
                ((string)AppContext.GetData("TRUSTED_PLATFORM_ASSEMBLIES")).Split(Path.PathSeparator).Select(p => MetadataReference.CreateFromFile(p)),
                new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));
            // The emitted assembly only serves as a check: the stream is dropped, and the script
            // keeps the source text, not the binary.
            using (var output = new MemoryStream())
            {
                EmitResult result = compilation.Emit(output);
                // Warnings never block the save; the message lists only diagnostics of Error
                // severity, one per line.
                if (!result.Success)
                    throw new InvalidOperationException($"The script {sourceFilePath} does not compile:{Environment.NewLine}"
                        + string.Join(Environment.NewLine, result.Diagnostics.Where(d => d.Severity == DiagnosticSeverity.Error)));
            }

            script.Source = source;
            new TordeniaWorkflowScriptProvider(conn).UpdateBO(script);
        }
    }
}
