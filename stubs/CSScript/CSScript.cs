/*
 * Stand-in for CS-Script's CSScriptLibrary (no registry serves it): compiles a script file with
 * the framework's C# CodeDom compiler, referencing the assemblies the program has loaded, and
 * creates objects of the compiled types.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using System.Text;
using Microsoft.CSharp;

namespace CSScriptLibrary
{
  public static class CSScript
  {
    /// <summary>Compiles the script into an in-memory assembly; a compile error throws.</summary>
    public static Assembly Load(string scriptFile, string assemblyFile, bool debugBuild)
    {
      CompilerParameters parameters = new CompilerParameters();
      parameters.GenerateInMemory = true;
      parameters.IncludeDebugInformation = debugBuild;
      if (assemblyFile != null) parameters.OutputAssembly = assemblyFile;
      foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
      {
        if (!assembly.IsDynamic && !string.IsNullOrEmpty(assembly.Location) && !parameters.ReferencedAssemblies.Contains(assembly.Location))
        {
          parameters.ReferencedAssemblies.Add(assembly.Location);
        }
      }
      using (CSharpCodeProvider provider = new CSharpCodeProvider())
      {
        // read here, so that the file name goes through the framework's own path handling
        CompilerResults results = provider.CompileAssemblyFromSource(parameters, File.ReadAllText(scriptFile));
        if (results.Errors.HasErrors)
        {
          StringBuilder message = new StringBuilder("Script compile error:");
          foreach (CompilerError error in results.Errors)
          {
            message.AppendLine().Append(error.ToString());
          }
          throw new ApplicationException(message.ToString());
        }
        return results.CompiledAssembly;
      }
    }
  }

  public class AsmHelper
  {
    private readonly Assembly m_assembly;

    public AsmHelper(Assembly assembly)
    {
      m_assembly = assembly;
    }

    /// <summary>Creates the type of that full or short name.</summary>
    public object CreateObject(string typeName)
    {
      foreach (Type type in m_assembly.GetTypes())
      {
        if (type.FullName == typeName || type.Name == typeName)
        {
          return Activator.CreateInstance(type);
        }
      }
      throw new TypeLoadException(string.Format("Type {0} not found in the script", typeName));
    }
  }
}
