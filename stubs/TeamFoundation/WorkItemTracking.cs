// Stand-in for Microsoft.TeamFoundation.WorkItemTracking.Client (the TFS work item client), which no registry here
// serves. Everything lives in the collection file that TfsTeamProjectCollection reads: projects with their
// iteration nodes, work item types, queries and work items. Query.RunQuery parses no query language: it gives every
// work item of the project that the query's context names. Only the members that this project calls exist.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using Microsoft.TeamFoundation.Client;

namespace Microsoft.TeamFoundation.WorkItemTracking.Client
{
    public class WorkItemStore
    {
        internal TfsTeamProjectCollection Collection { get; private set; }

        internal WorkItemStore(TfsTeamProjectCollection collection)
        {
            Collection = collection;
        }

        public List<Project> Projects
        {
            get { return Collection.Document.Root.Elements("Project").Select(e => new Project(this, e)).ToList(); }
        }

        public WorkItem GetWorkItem(int id)
        {
            foreach (Project p in Projects)
                foreach (XElement e in p.Element.Elements("WorkItem"))
                    if ((int)e.Attribute("id") == id)
                        return new WorkItem(p, e);
            // The TFS client throws DeniedOrNotExistException for an id it can't find; this stub
            // throws ArgumentException.
            throw new ArgumentException(string.Format("Work item {0} does not exist.", id));
        }
    }

    public class Project
    {
        internal WorkItemStore Store { get; private set; }
        internal XElement Element { get; private set; }

        internal Project(WorkItemStore store, XElement element)
        {
            Store = store;
            Element = element;
        }

        public string Name { get { return (string)Element.Attribute("name"); } }

        public NodeCollection IterationRootNodes { get { return Node.Children(Element); } }

        public WorkItemTypeCollection WorkItemTypes
        {
            get
            {
                WorkItemTypeCollection types = new WorkItemTypeCollection();
                types.AddRange(Element.Elements("WorkItemType").Select(e => new WorkItemType(this, e)));
                return types;
            }
        }

        public QueryFolder QueryHierarchy
        {
            get { return new QueryFolder(Element.Element("Queries") ?? new XElement("Queries")); }
        }
    }

    public class Node
    {
        private XElement element_;

        internal Node(XElement element)
        {
            element_ = element;
        }

        public string Name { get { return (string)element_.Attribute("name"); } }
        public bool IsIterationNode { get { return (bool?)element_.Attribute("iteration") ?? true; } }
        public NodeCollection ChildNodes { get { return Children(element_); } }

        internal static NodeCollection Children(XElement parent)
        {
            NodeCollection nodes = new NodeCollection();
            nodes.AddRange(parent.Elements("Node").Select(e => new Node(e)));
            return nodes;
        }
    }

    public class NodeCollection : List<Node> { }

    /// <summary>
    /// Types by name; a name that the project lacks gives null.
    /// </summary>
    public class WorkItemTypeCollection : List<WorkItemType>
    {
        /// <summary>
        /// The TFS client's indexer throws WorkItemTypeDeniedOrNotExistException for an unknown
        /// name instead.
        /// </summary>
        public WorkItemType this[string name] { get { return Find(t => t.Name == name); } }
    }

    public class WorkItemType
    {
        private Project project_;
        private XElement element_;

        internal WorkItemType(Project project, XElement element)
        {
            project_ = project;
            element_ = element;
        }

        public string Name { get { return (string)element_.Attribute("name"); } }

        public Dictionary<string, FieldDefinition> FieldDefinitions
        {
            get { return element_.Elements("Field").ToDictionary(e => (string)e.Attribute("name"), e => new FieldDefinition(e)); }
        }

        public WorkItem NewWorkItem()
        {
            return new WorkItem(project_, Name);
        }
    }

    public class FieldDefinition
    {
        private XElement element_;

        internal FieldDefinition(XElement element)
        {
            element_ = element;
        }

        public AllowedValuesCollection AllowedValues
        {
            get
            {
                AllowedValuesCollection values = new AllowedValuesCollection();
                values.AddRange(element_.Elements("AllowedValue").Select(e => e.Value));
                return values;
            }
        }
    }

    public class AllowedValuesCollection : List<string> { }

    public enum QueryType { List, OneHop, Tree }

    public abstract class QueryItem
    {
        internal XElement Element { get; private set; }

        internal QueryItem(XElement element)
        {
            Element = element;
        }

        public string Name { get { return (string)Element.Attribute("name"); } }
    }

    public class QueryFolder : QueryItem, IEnumerable<QueryItem>
    {
        internal QueryFolder(XElement element) : base(element) { }

        public IEnumerator<QueryItem> GetEnumerator()
        {
            foreach (XElement e in Element.Elements())
                if (e.Name == "Folder")
                    yield return new QueryFolder(e);
                else if (e.Name == "Query")
                    yield return new QueryDefinition(e);
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class QueryDefinition : QueryItem
    {
        internal QueryDefinition(XElement element) : base(element) { }

        public QueryType QueryType
        {
            get { return (QueryType)Enum.Parse(typeof(QueryType), (string)Element.Attribute("type") ?? "List"); }
        }

        public string QueryText { get { return Element.Value; } }
    }

    /// <summary>
    /// The query text is kept but not parsed: RunQuery gives the work items of the project named by the
    /// context's "project" entry.
    /// </summary>
    public class Query
    {
        private WorkItemStore store_;
        private IDictionary context_;

        public Query(WorkItemStore store, string wiql, IDictionary context)
        {
            store_ = store;
            QueryString = wiql;
            context_ = context;
        }

        public string QueryString { get; private set; }

        public WorkItemCollection RunQuery()
        {
            WorkItemCollection items = new WorkItemCollection();
            foreach (Project p in store_.Projects.Where(p => p.Name == (string)context_["project"]))
                items.AddRange(p.Element.Elements("WorkItem").Select(e => new WorkItem(p, e)));
            return items;
        }
    }

    public class WorkItemCollection : List<WorkItem> { }

    public enum CoreField { Id, Title, Description, State, CreatedBy, ChangedBy }

    public class WorkItem
    {
        private Project project_;
        private XElement element_;
        private string type_;

        /// <summary>
        /// A new, unsaved work item of the given type: its Id is 0 until Save.
        /// </summary>
        internal WorkItem(Project project, string type)
        {
            project_ = project;
            type_ = type;
            Fields = new FieldCollection(this);
            Links = new LinkCollection(this);
        }

        internal WorkItem(Project project, XElement element) : this(project, (string)element.Attribute("type"))
        {
            element_ = element;
            Id = (int)element.Attribute("id");
            foreach (XElement f in element.Elements("Field"))
                Fields.Values[(string)f.Attribute("name")] = f.Value;
            foreach (XElement l in element.Elements("Link"))
                Links.Add(new RelatedLink((int)l.Attribute("related")));
            IsDirty = false;
        }

        public int Id { get; private set; }
        public FieldCollection Fields { get; private set; }
        public LinkCollection Links { get; private set; }
        public bool IsDirty { get; internal set; }

        public string Title { get { return (string)Fields[CoreField.Title].Value; } set { Fields[CoreField.Title].Value = value; } }
        public string State { get { return (string)Fields[CoreField.State].Value; } set { Fields[CoreField.State].Value = value; } }
        public string CreatedBy { get { return (string)Fields[CoreField.CreatedBy].Value; } }
        public string ChangedBy { get { return (string)Fields[CoreField.ChangedBy].Value; } }

        /// <summary>
        /// Writes the item into its project and the collection file back; a new item gets the next free Id.
        /// The current user becomes ChangedBy (and CreatedBy of a new item).
        /// </summary>
        public void Save()
        {
            // Nothing is validated here, unlike the TFS client, whose Save throws
            // ValidationException when a field holds an invalid value.
            XElement root = project_.Store.Collection.Document.Root;
            if (element_ == null)
            {
                Id = root.Descendants("WorkItem").Select(e => (int)e.Attribute("id")).DefaultIfEmpty(0).Max() + 1;
                element_ = new XElement("WorkItem", new XAttribute("id", Id), new XAttribute("type", type_));
                project_.Element.Add(element_);
                Fields[CoreField.CreatedBy].Value = Environment.UserName;
            }
            // The local user name is written here, whereas the TFS server fills ChangedBy and
            // CreatedBy in from the signed-in identity.
            Fields[CoreField.ChangedBy].Value = Environment.UserName;
            element_.RemoveNodes();
            foreach (KeyValuePair<string, object> f in Fields.Values)
                element_.Add(new XElement("Field", new XAttribute("name", f.Key), f.Value));
            foreach (RelatedLink l in Links)
                element_.Add(new XElement("Link", new XAttribute("related", l.RelatedWorkItemId)));
            project_.Store.Collection.Save();
            IsDirty = false;
        }
    }

    public class FieldCollection
    {
        private WorkItem owner_;
        internal Dictionary<string, object> Values = new Dictionary<string, object>();

        internal FieldCollection(WorkItem owner)
        {
            owner_ = owner;
        }

        /// <summary>
        /// Any name gives a Field here, with a null Value until set. The TFS client throws
        /// FieldDefinitionNotExistException for a name the type doesn't define.
        /// </summary>
        public Field this[string name] { get { return new Field(owner_, name); } }
        public Field this[CoreField field] { get { return this["System." + field]; } }
    }

    public class Field
    {
        private WorkItem owner_;
        private string name_;

        internal Field(WorkItem owner, string name)
        {
            owner_ = owner;
            name_ = name;
        }

        public object Value
        {
            get { object value; return owner_.Fields.Values.TryGetValue(name_, out value) ? value : null; }
            set { owner_.Fields.Values[name_] = value; owner_.IsDirty = true; }
        }
    }

    public abstract class Link { }

    public class RelatedLink : Link
    {
        public RelatedLink(int relatedWorkItemId)
        {
            RelatedWorkItemId = relatedWorkItemId;
        }

        public int RelatedWorkItemId { get; private set; }
    }

    public class LinkCollection : Collection<Link>
    {
        private WorkItem owner_;

        internal LinkCollection(WorkItem owner)
        {
            owner_ = owner;
        }

        protected override void InsertItem(int index, Link item)
        {
            base.InsertItem(index, item);
            owner_.IsDirty = true;
        }
    }
}
