using System.Collections.Generic;
using Mono.Addins;

// The program is the add-in host: add-ins depend on "SesameWindowsClient" 2.0.
[assembly: AddinRoot("SesameWindowsClient", "2.0")]

namespace SPARQLPlugin
{
    /// <summary>
    /// A command listed beside SELECT on the SPARQL EVALUATE tab. Add-ins extend this type
    /// (mark the class with [Extension]); Run returns a bool (shown in a message box) or a DataTable (shown in the grid).
    /// </summary>
    [TypeExtensionPoint]
    public interface ISparqlCommand
    {
        string Name { get; }

        object Run(Dictionary<string, string> namespaces, org.openrdf.repository.Repository repo, object[] input);
    }
}
