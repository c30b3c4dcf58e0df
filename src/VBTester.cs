/*
 * Normalizes the clipboard text at startup, then compiles and runs a fixed Visual Basic snippet as
 * a self-test. Main replaces every semicolon in the clipboard text with a CRLF and writes the
 * result back before calling RegexMath. RegexMath wraps the VB statements in Imports lines and a
 * class BEMath.MyMath, compiles it in memory with VBCodeProvider, and calls its shared DynamicCode
 * function through reflection. The return string or the error text comes back through out
 * parameters, and the bool result reports success.
 */
using System;
using System.Collections;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Reflection;
using Microsoft.VisualBasic;

namespace CCCreator
{
	static class VBTester
	{
		public static SortedList userdata = new SortedList();
		
		/// <summary>
		/// Windows Forms clipboard calls need a single-threaded apartment, so Main must run as STA.
		/// </summary>
		[STAThreadAttribute()]
		static void Main()
		{
			System.Windows.Forms.Application.EnableVisualStyles();
			System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
			string expression;

			//Replace the semicolons in the clipboard text with line breaks
			string copy = System.Windows.Forms.Clipboard.GetText();
			string cout = copy.Replace(";", "\r\n");
			// Copied, so the text stays on the clipboard after exit as SetText's does on .NET (Mono's SetText drops it).
			System.Windows.Forms.Clipboard.SetDataObject(cout, true);

			//AND, Just for the hell of it, we're going to test it in real time.
			string loResult = "";
			string lcErrorMsg = "";
			// The statements evaluate 3 < 5, so DynamicCode should return the Boolean True.
			expression = "Dim test as boolean\n\r" +
				"test = 3 < 5\n\r" +
				"Return test\n\r";
			RegexMath(expression, out loResult, out lcErrorMsg, "Visual Basic");
		}

		/// <summary>
		/// Returns false on compile errors or a failed invocation; loResult holds DynamicCode's
		/// string only on success.
		/// </summary>
		private static bool RegexMath(string source, out string loResult, out string lcErrorMsg, string language)
		{
			bool result = true;
			loResult = "";
			lcErrorMsg = "";
			string loCode = "";
			CodeDomProvider loRegCompiler = new Microsoft.VisualBasic.VBCodeProvider();
			CompilerParameters loParameters = new CompilerParameters();

			if (language.CompareTo("Visual Basic") == 0)
			{
				loParameters.ReferencedAssemblies.Add("mscorlib.dll");
				loParameters.ReferencedAssemblies.Add("System.dll");
				loParameters.ReferencedAssemblies.Add("System.Web.dll");
				loParameters.ReferencedAssemblies.Add("System.Data.dll");
				loParameters.ReferencedAssemblies.Add("System.Drawing.dll");
				loParameters.ReferencedAssemblies.Add("System.Xml.dll");
				loParameters.ReferencedAssemblies.Add("System.Windows.Forms.dll");
				loParameters.ReferencedAssemblies.Add("Microsoft.VisualBasic.dll");
				string[] lines = {"Imports Microsoft.VisualBasic", "Imports System", "Imports System.IO",
							  "Imports System.Text", "Imports System.Windows.Forms",
							  "Imports System.Drawing", "Imports System.Data",
							  "Imports System.Threading", "Imports System.Xml",
							  "Imports System.Collections", "Imports System.Diagnostics"};
				foreach (string line in lines)
				{
					// Skips an import line that is already present in the generated code.
					if (loCode.IndexOf(line) < 0)
						loCode += line + "\r\n";
				}

				loCode += "NameSpace BEMath\r\n";
				loCode += "Public Class MyMath\r\n";
				loCode += "Public Shared Function DynamicCode() As String\r\n";
				loCode += source + "\r\n";
				// Runs only if the caller's code has no Return of its own, which makes the
				// fallback result an empty string.
				loCode += "Return String.Empty\r\n";
				loCode += "End Function\r\n";
				loCode += "Public Shared Sub Main()\r\n";
				loCode += "End Sub\r\n";
				loCode += "End Class\r\n";
				loCode += "End NameSpace\r\n";
			}

			CompilerResults loCompiled = null;
			if (language.CompareTo("Visual Basic") == 0)
			{
				loCompiled = loRegCompiler.CompileAssemblyFromSource(loParameters, new string[] { loCode });
			}
			
			if (loCompiled.Errors.HasErrors)
			{
				// Reported line numbers refer to the generated source, so subtract 14 to get a
				// line in the caller's code.
				lcErrorMsg = loCompiled.Errors.Count.ToString() + " Errors:";
				for (int x = 0; x < loCompiled.Errors.Count; x++)
				{
					lcErrorMsg = lcErrorMsg + "\r\nLine: " +
						loCompiled.Errors[x].Line.ToString() + " - " +
						loCompiled.Errors[x].ErrorText;
					result = false;
				}
			}
			else
			{
				Assembly loAssembly = loCompiled.CompiledAssembly;
				object loInstance = new object();

				if (language.CompareTo("Visual Basic") == 0)
				{
					loInstance = loAssembly.CreateInstance("BEMath.MyMath");
				}

				if (loInstance == null)
					lcErrorMsg = "Couldn't load class.";

				// DynamicCode takes no arguments, so no argument array is passed.
				object[] loParameter = null;
				try
				{
					// The shared method is invoked through the instance's type, and its result is
					// cast to String.
					loResult = (String)loInstance.GetType().InvokeMember(
						"DynamicCode",
						BindingFlags.InvokeMethod, null,
						loInstance, loParameter);				
				}
				catch (Exception oError)
				{
					lcErrorMsg = oError.Message;
					result = false;
				}
			}
			return result;
		}
	}
}
