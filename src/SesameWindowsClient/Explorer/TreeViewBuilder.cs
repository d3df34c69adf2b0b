/*
 * Fills a WinForms TreeView with a browsable hierarchy from the current Sesame repository: SKOS
 * concept schemes and concepts, or RDFS/OWL classes and subclasses, depending on
 * ShowSKOSHierarchy. FillHierarchyTree clears the tree, adds root nodes through one of two root
 * finders, then loads one level of children under each root. ExpandNode later loads one more level
 * below the children of a node the user opens. Each node's Name holds the full URI string, which
 * the child loaders turn back into a URI, and its Text holds a label chosen by
 * GetConceptDescription. When Context is set, every statement lookup and query is limited to that
 * graph.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using org.openrdf.repository;
using SesameWindowsClient.Helpers;
using org.openrdf.model.vocabulary;
using org.openrdf.query;
using org.openrdf.model;
using SesameWindowsClient.Definitions;

namespace SesameWindowsClient.Explorer
{
    public class TreeViewBuilder
    {
        TreeView _treeView;
        /// <summary>
        /// This flag is read on every fill and every expand. If it changes between
        /// FillHierarchyTree and ExpandNode, expansion follows the other relation on the nodes
        /// already in the tree.
        /// </summary>
        bool _showSkosHierarchy;
        /// <summary>
        /// Null means the whole repository. Otherwise this graph is passed as the context argument
        /// to getStatements and as a FROM clause in the SPARQL queries.
        /// </summary>
        URI _context;

        public TreeViewBuilder(TreeView treeView)
        {
            _treeView = treeView;
        }

        public bool ShowSKOSHierarchy
        {
            get { return _showSkosHierarchy; }
            set { _showSkosHierarchy = value; }
        }

        public URI Context
        {
            get { return _context; }
            set { _context = value; }
        }

        public void FillHierarchyTree()
        {
            _treeView.Nodes.Clear();

            // This placeholder is shown while the blocking queries run. Refresh makes it paint,
            // because the UI thread stays busy until this method returns.
            TreeNode inProgressNode = new TreeNode();
            inProgressNode.Name = "in progress";
            inProgressNode.Text = "Retrieving hierarchy (may take a while)...";
            _treeView.Nodes.Add(inProgressNode);
            _treeView.Refresh();

            // One connection is shared by the root finder and every child load. It is closed in
            // the finally block even when a query throws.
            RepositoryConnection conn = SesameRepositoryHelper.CurrentRepository.getConnection();
            try
            {
                if (ShowSKOSHierarchy)
                {
                    AddTopLevelSKOSConcepts(conn);
                    // The placeholder is still in Nodes, so it is skipped by reference. Depth 0
                    // gives each root only its direct children, and deeper levels are left to
                    // ExpandNode.
                    foreach (TreeNode ConceptSchemeNode in _treeView.Nodes)
                    {
                        if (!inProgressNode.Equals(ConceptSchemeNode))
                        {
                            AddNarrowerConcepts(conn, ConceptSchemeNode, 0);
                            _treeView.Refresh();
                        }
                    }
                }
                else
                {
                    // Same pattern for classes: AddTopLevelClasses finds the roots, then the
                    // direct subclasses of each root are added.
                    AddTopLevelClasses(conn);
                    foreach (TreeNode ClassNode in _treeView.Nodes)
                    {
                        if (!inProgressNode.Equals(ClassNode))
                        {
                            AddSubClasses(conn, ClassNode, 0);
                            _treeView.Refresh();
                        }
                    }
                }
            }
            finally
            {
                conn.close();
            }

            _treeView.Nodes.Remove(inProgressNode);
        }

        /// <summary>
        /// Loads the children of each child of the opened node, so the tree stays one level ahead
        /// of what the user has opened. A child that already has nodes is left alone, so repeated
        /// expansions add no duplicates. A child with nothing below it in the store is queried
        /// again on each expansion.
        /// </summary>
        public void ExpandNode(TreeNode parentNode)
        {
            RepositoryConnection conn = SesameRepositoryHelper.CurrentRepository.getConnection();
            try
            {
                // The connection opened above is shared by every child load and closed in the
                // finally block.
                foreach (TreeNode node in parentNode.Nodes)
                {
                    //add one extra level into the tree
                    if (node.Nodes.Count == 0)
                    {
                        if (ShowSKOSHierarchy)
                            AddNarrowerConcepts(conn, node, 0);
                        else
                            AddSubClasses(conn, node, 0);
                    }
                    _treeView.Refresh();
                }
            }
            finally
            {
                conn.close();
            }
        }

        public void Clear()
        {
            _treeView.Nodes.Clear();
        }

        private void AddTopLevelSKOSConcepts(RepositoryConnection conn)
        {
            // Holds the URI strings already shown. A subject returned by several statements
            // therefore gets a single node in every fallback below.
            List<string> TopConceptNodes = new List<string>();

            //look for all skos:ConceptScheme
            RepositoryResult statements;
            // Lookups pass false for includeInferred, so only explicit rdf:type statements count.
            if (Context != null)
            {
                statements = conn.getStatements(null, RDF.TYPE, SKOS.CONCEPT_SCHEME, false, Context);
            }
            else
            {
                statements = conn.getStatements(null, RDF.TYPE, SKOS.CONCEPT_SCHEME, false);
            }
            while (statements.hasNext())
            {
                Statement s = statements.next() as Statement;
                Value subject = s.getSubject();
                // Blank-node schemes are skipped, because a node's Name must hold a URI for
                // AddNarrowerConcepts to rebuild.
                if (subject is URI && !TopConceptNodes.Contains(subject.stringValue()))
                {
                    TreeNode node = new TreeNode();
                    node.Name = subject.stringValue();
                    // The "[CS] " prefix is more than display text: AddNarrowerConcepts checks for
                    // it to follow skos:hasTopConcept instead of skos:narrower. Scheme labels come
                    // from rdfs:label, while concept labels elsewhere come from skos:prefLabel.
                    node.Text = "[CS] " + GetConceptDescription(conn, subject as URI, RDFS.LABEL);
                    _treeView.Nodes.Add(node);
                    TopConceptNodes.Add(subject.stringValue());
                }
            }
            statements.close();

            // This second fallback runs only when no concept scheme was found. The objects of
            // skos:hasTopConcept become roots without the prefix, so their children are found
            // through narrower and broader.
            if (TopConceptNodes.Count == 0)
            {
                //look for all skos:hasTopConcept concepts (these do not need to point to SKOS.ConceptScheme)
                if (Context != null)
                {
                    statements = conn.getStatements(null, SKOS.HAS_TOP_CONCEPT, null, false, Context);
                }
                else
                {
                    statements = conn.getStatements(null, SKOS.HAS_TOP_CONCEPT, null, false);
                }
                while (statements.hasNext())
                {
                    Statement s = statements.next() as Statement;
                    Value subject = s.getObject();
                    if (subject is URI && !TopConceptNodes.Contains(subject.stringValue()))
                    {
                        TreeNode node = new TreeNode();
                        node.Name = subject.stringValue();
                        node.Text = GetConceptDescription(conn, subject as URI, SKOS.PREFLABEL);
                        _treeView.Nodes.Add(node);
                        TopConceptNodes.Add(subject.stringValue());
                    }
                }
                statements.close();
            }

            //if no top concepts are skos:ConceptScheme's or skos:hasTopConcept then,
            //add all skos:Concept NOT being skos:narrower of some other concept !!!
            if (TopConceptNodes.Count == 0)
            {
                // Third fallback: concepts that have no skos:broader and are not the skos:narrower
                // of any concept. OPTIONAL with !BOUND keeps only rows where neither optional
                // pattern matched. Unlike the statement lookups, this query includes inferred
                // statements.
                String sparql = " SELECT DISTINCT ?X ";

                if (Context != null)
                {
                    sparql += " FROM <" + Context.stringValue() + "> ";
                }
                sparql += " WHERE { ?X a <" + SKOS.CONCEPT + "> .";
                sparql += "\t\t  OPTIONAL { ?X <" + SKOS.BROADER + "> ?Y .}";
                sparql += "\t\t  OPTIONAL { ?Z <" + SKOS.NARROWER + "> ?X .}";
                sparql += "        FILTER (!BOUND(?Y) && !BOUND(?Z)) ";
                sparql += "\t\t } ";

                TupleQuery query = conn.prepareTupleQuery(QueryLanguage.SPARQL, sparql);
                query.setIncludeInferred(true);
                TupleQueryResult result = query.evaluate();
                while (result.hasNext())
                {
                    BindingSet set = result.next() as BindingSet;
                    Value subject = set.getValue("X");
                    if (subject is URI && !TopConceptNodes.Contains(subject.stringValue()))
                    {
                        TreeNode node = new TreeNode();
                        node.Name = subject.stringValue();
                        node.Text = GetConceptDescription(conn, subject as URI, SKOS.PREFLABEL);
                        _treeView.Nodes.Add(node);
                        TopConceptNodes.Add(subject.stringValue());
                    }
                }
                result.close();
            }
        }


        private string GetConceptDescription(RepositoryConnection conn, URI concept, URI relation)
        {
            string description = concept.getLocalName();
            RepositoryResult statements;
            if (Context != null)
            {
                statements = conn.getStatements(concept, relation, null, false, Context);
            }
            else
            {
                statements = conn.getStatements(concept, relation, null, false);
            }
            while (statements.hasNext())
            {
                Statement s = statements.next() as Statement;
                Value obj = s.getObject();
                if (obj is Literal)
                {
                    Literal l = obj as Literal;
                    string lang = l.getLanguage();
                    if (String.IsNullOrEmpty(lang) || lang.ToLower().StartsWith("en"))
                    {
                        description = l.getLabel();
                        break;
                    }
                }
            }
            statements.close();
            return description;
        }

        /// <summary>
        /// Collects root classes from four queries run in order, so earlier queries decide the
        /// order of the roots. Each query adds only URIs not already listed and not in the RDF,
        /// RDFS or OWL namespaces. All four exclude inferred statements, so only explicit
        /// rdfs:subClassOf and rdf:type statements count.
        /// </summary>
        private void AddTopLevelClasses(RepositoryConnection conn)
        {
            List<URI> TopClassesNodes = new List<URI>();

            String sparql = " SELECT DISTINCT ?X ";
            if (Context != null)
            {
                sparql += " FROM <" + Context.stringValue() + "> ";
            }
            sparql += " WHERE { ?X <" + RDFS.SUBCLASSOF + "> <" + RDFS.RESOURCE + "> .";
            sparql += "\t\t } ";

            TupleQuery query = conn.prepareTupleQuery(QueryLanguage.SPARQL, sparql);
            query.setIncludeInferred(false);

            TupleQueryResult result = query.evaluate();

            // Retrieve standard vocabularies namespaces
            List<string> standardNamespaces = new List<string>();
            // These are compared with getNamespace as exact strings, so a namespace written any
            // other way is not filtered.
            standardNamespaces.Add("http://www.w3.org/1999/02/22-rdf-syntax-ns#");
            standardNamespaces.Add("http://www.w3.org/2002/07/owl#");
            standardNamespaces.Add("http://www.w3.org/2000/01/rdf-schema#");

            // There is no check against TopClassesNodes here, because the list is still empty and
            // DISTINCT already removes repeats.
            while (result.hasNext())
            {
                BindingSet set = result.next() as BindingSet;
                Value subject = set.getValue("X");
                URI newUri = subject as URI;
                if (subject is URI)
                {
                    if (!standardNamespaces.Contains(newUri.getNamespace()))
                    {
                        TreeNode node = new TreeNode();
                        node.Name = subject.stringValue();
                        node.Text = GetConceptDescription(conn, newUri, RDFS.LABEL);
                        _treeView.Nodes.Add(node);
                        TopClassesNodes.Add(newUri);
                    }
                }
            }
            result.close();

            // Second query: the explicit subclasses of owl:Thing.
            sparql = " SELECT DISTINCT ?X ";
            if (Context != null)
            {
                sparql += " FROM <" + Context.stringValue() + "> ";
            }
            sparql += " WHERE { ?X <" + RDFS.SUBCLASSOF + "> <" + SesameRepositoryHelper.ValueFactory.createURI("http://www.w3.org/2002/07/owl#", "Thing") + "> .";
            sparql += "\t\t } ";

            query = conn.prepareTupleQuery(QueryLanguage.SPARQL, sparql);
            query.setIncludeInferred(false);

            result = query.evaluate();
            while (result.hasNext())
            {
                BindingSet set = result.next() as BindingSet;
                Value subject = set.getValue("X");
                if (subject is URI && !TopClassesNodes.Contains(subject as URI))
                {
                    URI newUri = subject as URI;
                    if (!standardNamespaces.Contains(newUri.getNamespace()))
                    {
                        TreeNode node = new TreeNode();
                        node.Name = subject.stringValue();
                        node.Text = GetConceptDescription(conn, newUri, RDFS.LABEL);
                        _treeView.Nodes.Add(node);
                        TopClassesNodes.Add(newUri);
                    }
                }
            }
            result.close();

            // Third query: classes used as the type of some resource that have no superclass other
            // than themselves. The FILTER inside OPTIONAL lets a class declared as its own
            // subclass still count as having no superclass.
            sparql = " SELECT DISTINCT ?X ";
            if (Context != null)
            {
                sparql += " FROM <" + Context.stringValue() + "> ";
            }
            sparql += " WHERE { [] a ?X. ";
            sparql += "\t\t  OPTIONAL { ?X <" + RDFS.SUBCLASSOF + "> ?Y. FILTER (?X != ?Y) }.";
            sparql += "        FILTER (!BOUND(?Y)) ";
            sparql += "\t\t } ";

            query = conn.prepareTupleQuery(QueryLanguage.SPARQL, sparql);
            query.setIncludeInferred(false);

            result = query.evaluate();
            while (result.hasNext())
            {
                BindingSet set = result.next() as BindingSet;
                Value subject = set.getValue("X");
                if (subject is URI && !TopClassesNodes.Contains(subject as URI))
                {
                    URI newUri = subject as URI;
                    if (!standardNamespaces.Contains(newUri.getNamespace()))
                    {
                        TreeNode node = new TreeNode();
                        node.Name = subject.stringValue();
                        node.Text = GetConceptDescription(conn, newUri, RDFS.LABEL);
                        _treeView.Nodes.Add(node);
                        TopClassesNodes.Add(newUri);
                    }
                }
            }
            result.close();

            // Fourth query: classes that are the superclass of something yet have no superclass of
            // their own, with the same self-subclass allowance.
            sparql = " SELECT DISTINCT ?X ";
            if (Context != null)
            {
                sparql += " FROM <" + Context.stringValue() + "> ";
            }
            sparql += " WHERE { ?A <" + RDFS.SUBCLASSOF + "> ?X .";
            sparql += "\t\t  OPTIONAL { ?X <" + RDFS.SUBCLASSOF + "> ?Y. FILTER (?X != ?Y) }.";
            sparql += "        FILTER (!BOUND(?Y)) ";
            sparql += "\t\t } ";

            query = conn.prepareTupleQuery(QueryLanguage.SPARQL, sparql);
            query.setIncludeInferred(false);

            result = query.evaluate();
            while (result.hasNext())
            {
                BindingSet set = result.next() as BindingSet;
                Value subject = set.getValue("X");
                if (subject is URI && !TopClassesNodes.Contains(subject as URI))
                {
                    URI newUri = subject as URI;
                    if (!standardNamespaces.Contains(newUri.getNamespace()))
                    {
                        TreeNode node = new TreeNode();
                        node.Name = subject.stringValue();
                        node.Text = GetConceptDescription(conn, newUri, RDFS.LABEL);
                        _treeView.Nodes.Add(node);
                        TopClassesNodes.Add(newUri);
                    }
                }
            }
            result.close();
        }


        /// <summary>
        /// Adds one node per child of the given node and, while depth is above 0, recurses into
        /// each new child with depth - 1; callers pass 0, so one level is loaded. For "[CS]" scheme
        /// nodes, children are the objects of skos:hasTopConcept. For other nodes, they are the
        /// objects of skos:narrower, then the subjects of skos:broader pointing at the node. Self
        /// links are skipped.
        /// </summary>
        private void AddNarrowerConcepts(RepositoryConnection conn, TreeNode node, int depth)
        {
            // Records the children already added, so a concept stated both as narrower of the node
            // and as having the node as broader appears once. Only the broader pass checks this
            // list.
            List<string> children = new List<string>();
            string nodeName = node.Name;
            // The URI is rebuilt from the node's Name, so Name must hold the full URI string.
            URI subjectClass = SesameRepositoryHelper.ValueFactory.createURI(nodeName);
            URI linkProperty = SKOS.NARROWER;
            if (node.Text.StartsWith("[CS]"))
            {
                linkProperty = SKOS.HAS_TOP_CONCEPT;
            }
            RepositoryResult statements;
            if (Context != null)
            {
                statements = conn.getStatements(subjectClass, linkProperty, null, false, Context);
            }
            else
            {
                statements = conn.getStatements(subjectClass, linkProperty, null, false);
            }
            while (statements.hasNext())
            {
                Statement s = statements.next() as Statement;
                URI subClass = s.getObject() as URI;
                // The as-cast returns null for literals and blank nodes, so only URI objects
                // become child nodes.
                if (subClass != null && !subClass.equals(subjectClass))
                {
                    TreeNode subNode = new TreeNode();
                    subNode.Name = subClass.stringValue();
                    subNode.Text = GetConceptDescription(conn, subClass, SKOS.PREFLABEL);
                    node.Nodes.Add(subNode);
                    children.Add(subClass.stringValue());
                    if (depth > 0)
                        AddNarrowerConcepts(conn, subNode, depth - 1);
                }
            }
            statements.close();
            // Only narrower lookups get a broader pass. Scheme nodes list just their hasTopConcept
            // objects.
            if (SKOS.NARROWER.equals(linkProperty))
            {
                if (Context != null)
                {
                    statements = conn.getStatements(null, SKOS.BROADER, subjectClass, false, Context);
                }
                else
                {
                    statements = conn.getStatements(null, SKOS.BROADER, subjectClass, false);
                }
                while (statements.hasNext())
                {
                    Statement s = statements.next() as Statement;
                    URI subClass = s.getSubject() as URI;
                    if (subClass != null && !children.Contains(subClass.stringValue()) && !subClass.equals(subjectClass))
                    {
                        TreeNode subNode = new TreeNode();
                        subNode.Name = subClass.stringValue();
                        subNode.Text = GetConceptDescription(conn, subClass, SKOS.PREFLABEL);
                        node.Nodes.Add(subNode);
                        children.Add(subClass.stringValue());
                        if (depth > 0)
                            AddNarrowerConcepts(conn, subNode, depth - 1);
                    }
                }
                statements.close();
            }
        }

        /// <summary>
        /// Adds as children the subjects of explicit rdfs:subClassOf statements whose object is
        /// this node, skipping a class stated as its own subclass. It recurses while depth is above
        /// 0, and callers pass 0. Labels come from rdfs:label.
        /// </summary>
        private void AddSubClasses(RepositoryConnection conn, TreeNode node, int depth)
        {
            string nodeName = node.Name;
            URI subjectClass = SesameRepositoryHelper.ValueFactory.createURI(nodeName);
            RepositoryResult statements;
            if (Context != null)
            {
                statements = conn.getStatements(null, RDFS.SUBCLASSOF, subjectClass, false, Context);
            }
            else
            {
                statements = conn.getStatements(null, RDFS.SUBCLASSOF, subjectClass, false);
            }
            while (statements.hasNext())
            {
                Statement s = statements.next() as Statement;
                URI subClass = s.getSubject() as URI;
                if (subClass != null && !subClass.equals(subjectClass))
                {
                    TreeNode subNode = new TreeNode();
                    subNode.Name = subClass.stringValue();
                    subNode.Text = GetConceptDescription(conn, subClass, RDFS.LABEL);
                    node.Nodes.Add(subNode);
                    if (depth > 0)
                        AddSubClasses(conn, subNode, depth - 1);
                }
            }
            statements.close();
        }
    }
}
