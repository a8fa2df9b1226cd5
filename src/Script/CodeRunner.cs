namespace EZ_Builder.Script
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using EZ_B;
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp;
    using Microsoft.CodeAnalysis.Emit;
    using Microsoft.CodeAnalysis.VisualBasic;

    /// <summary>
    /// The compile-and-run piece of the VB Script and C# Script windows. The code is compiled with
    /// Roslyn against the running framework and EZ_B; its public static Main(EZB[] ezbs) (in VB a
    /// Sub Main(ezbs As EZB()) in a Module) runs on a background thread with the boards handed in.
    /// Code that does not compile runs nothing.
    /// </summary>
    public class CodeRunner
    {
        public delegate void OnDoneHandler(CodeRunner sender, string message);

        /// <summary>Raised on the script's thread when Main returns, fails or is stopped.</summary>
        public event OnDoneHandler OnDone;

        private Thread _thread;

        public bool IsRunning
        {
            get
            {
                Thread t = this._thread;
                return t != null && t.IsAlive;
            }
        }

        /// <summary>
        /// Compiles the code and starts its Main. Returns the compiler's errors, one "Line N: ..."
        /// a line, when it does not compile, else "Running".
        /// </summary>
        public string Start(string code, bool visualBasic, EZB[] ezbs)
        {
            // A run that is replaced reports nothing: only the current run raises OnDone.
            Thread old = this._thread;
            this._thread = null;
            if (old != null && old.IsAlive)
                old.Abort();
            string errors;
            MethodInfo main = Compile(code, visualBasic, out errors);
            if (main == null)
                return errors;
            this._thread = new Thread(() => this.Run(main, ezbs));
            this._thread.IsBackground = true;
            this._thread.Start();
            return "Running";
        }

        public void Stop()
        {
            if (this.IsRunning)
                this._thread.Abort();
        }

        private void Run(MethodInfo main, EZB[] ezbs)
        {
            string message = "Done";
            try
            {
                main.Invoke(null, new object[] { ezbs });
            }
            catch (Exception ex)
            {
                if (ex is ThreadAbortException || ex.InnerException is ThreadAbortException)
                {
                    Thread.ResetAbort();
                    message = "Stopped";
                }
                else
                {
                    message = "Error: " + (ex.InnerException ?? ex).Message;
                }
            }
            if (this._thread == Thread.CurrentThread)
                this.OnDone?.Invoke(this, message);
        }

        /// <summary>The Main(EZB[]) of the compiled code, or null with the errors.</summary>
        public static MethodInfo Compile(string code, bool visualBasic, out string errors)
        {
            MetadataReference[] references = new Type[] { typeof(object), typeof(Uri), typeof(Enumerable), typeof(System.Windows.Forms.Form), typeof(EZB) }
                .Select(t => (MetadataReference)MetadataReference.CreateFromFile(t.Assembly.Location)).ToArray();
            string name = "Script" + Guid.NewGuid().ToString("N");
            Compilation compilation;
            if (visualBasic)
                compilation = VisualBasicCompilation.Create(name, new[] { VisualBasicSyntaxTree.ParseText(code) }, references, new VisualBasicCompilationOptions(OutputKind.DynamicallyLinkedLibrary, embedVbCoreRuntime: true));
            else
                compilation = CSharpCompilation.Create(name, new[] { CSharpSyntaxTree.ParseText(code) }, references, new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));

            using (MemoryStream ms = new MemoryStream())
            {
                EmitResult result = compilation.Emit(ms);
                errors = string.Join(Environment.NewLine, result.Diagnostics
                    .Where(d => d.Severity == DiagnosticSeverity.Error)
                    .Select(d => string.Format("Line {0}: {1}", d.Location.GetLineSpan().StartLinePosition.Line + 1, d.GetMessage())));
                if (!result.Success)
                    return null;

                MethodInfo main = Assembly.Load(ms.ToArray()).GetTypes()
                    .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static))
                    .FirstOrDefault(m => m.Name.Equals("Main", StringComparison.OrdinalIgnoreCase) && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(EZB[]));
                if (main == null)
                    errors = "No public static Main(EZB[] ezbs) found";
                return main;
            }
        }
    }
}
