/*
 * Wraps one connection to a TFS project collection and reads from it: projects by name, iteration
 * paths, allowed field values, list queries and their results; it can also record a commit as a
 * work item linked to others. Connect must run before any lookup, since every query goes through
 * the work item store of the open connection. Overloads without a project name use the project
 * from the settings.
 */
using System;
using System.Collections.Generic;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Microsoft.TeamFoundation.Client;

namespace TFSCommon
{
    class TFSProvider
    {
        Microsoft.TeamFoundation.Client.TfsTeamProjectCollection server_ = null;
        
        private TFSCommon.Settings.MySettingsManager Settings { get; set; }

        public TFSProvider(TFSCommon.Settings.MySettingsManager settings)
        {
            Settings = settings;
            // Once connected, any settings change reconnects so the URI in use follows the
            // settings; before the first Connect, changes are ignored.
            Settings.ParameterAfterChange += new Common.ParameterChangeHandler(Settings_ParameterAfterChange);
        }

        void Settings_ParameterAfterChange(object sender, Common.ParameterChangeArgs args)
        {
            if (server_ != null)
                Connect();
        }

        /// <summary>
        /// Any previous connection is disposed first; the new one authenticates at once, so a
        /// malformed URI or rejected credentials surface here as an exception rather than at the
        /// first query.
        /// </summary>
        public void Connect()
        {
            Disconnect();
            // Use default network credentials
            server_ = Microsoft.TeamFoundation.Client.TfsTeamProjectCollectionFactory.GetTeamProjectCollection(new System.Uri(Settings.CollectionUri));
            server_.EnsureAuthenticated();
        }

        public void Disconnect()
        {
            if (server_ != null)
            {
                server_.Dispose();
                server_ = null;
            }
        }

        public WorkItemStore GetWorkItemStore()
        {
            return server_.GetService<WorkItemStore>();
        }

        public bool ProjectExists(string project_name)
        {
            return null != GetProject(project_name);
        }

        public Project GetProject()
        {
            return GetProject(Settings.Project);
        }
        /// <summary>
        /// Linear search by exact, case-sensitive name; returns null when no project matches.
        /// </summary>
        public Project GetProject(string project_name)
        {
            WorkItemStore ws = GetWorkItemStore();

            foreach(Project p in ws.Projects)
            {
                if (p.Name == project_name) return p;
            }
            return null;
        }

        public List<string> GetIterationList(bool add_empty_item)
        {
            return GetIterationList(Settings.Project, add_empty_item);
        }

        /// <summary>
        /// The list is the optional empty entry, the bare project name, then every iteration path
        /// below it; the project must exist, as GetProject's result is used directly.
        /// </summary>
        public List<string> GetIterationList(string project_name, bool add_empty_item)
        {
            List<string> list = new List<string>();

            if (add_empty_item) list.Add(string.Empty);
            list.Add(project_name);
            list.AddRange(RecurseIterationNode(project_name, GetProject(project_name).IterationRootNodes));
            return list;
        }

        public List<string> GetFieldValues(string item_type, string field, bool add_empty_item)
        {
            return GetFieldValues(Settings.Project, item_type, field, add_empty_item);
        }

        public List<string> GetFieldValues(string project_name, string item_type, string field, bool add_empty_item)
        {
            List<string> list = new List<string>();

            if (add_empty_item) list.Add(string.Empty);

            // Both the work item type and the field are looked up by name, and each allowed value
            // is turned into its string form.
            AllowedValuesCollection values = GetProject(project_name).WorkItemTypes[item_type].FieldDefinitions[field].AllowedValues;
            foreach(object s in values)
            {
                list.Add(s.ToString());
            }

            return list;
        }

        /// <summary>
        /// Builds slash-separated paths depth-first: with project P, a root iteration S1 holding
        /// S1a gives P/S1 then P/S1/S1a. Non-iteration nodes add no entry, but their children are
        /// still searched.
        /// </summary>
        protected List<string> RecurseIterationNode(string node_name, NodeCollection nodes)
        {
            List<string> list = new List<string>();
            foreach (Node n in nodes)
            {
                if(n.IsIterationNode)
                    list.Add(string.Format("{0}/{1}", node_name, n.Name));
                list.AddRange(RecurseIterationNode(string.Format("{0}/{1}",node_name, n.Name), n.ChildNodes));
            }

            return list;
        }

        public List<QueryDefinition> GetQueries()
        {
            return GetQueries(Settings.Project);
        }
        public List<QueryDefinition> GetQueries(string project_name)
        {
            return RecurseQueryFolder(GetProject(project_name).QueryHierarchy);
        }

        protected List<QueryDefinition> RecurseQueryFolder(QueryFolder folder)
        {
            List<QueryDefinition> list = new List<QueryDefinition>();
            foreach (QueryItem item in folder)
            {
                // Only flat list queries are kept; other query types are skipped, and subfolders
                // are searched at any depth.
                if (item is QueryDefinition && QueryType.List == (item as QueryDefinition).QueryType)
                    list.Add(item as QueryDefinition);
                if (item is QueryFolder)
                    list.AddRange(RecurseQueryFolder(item as QueryFolder));
            }

            return list;
        }

        public WorkItemCollection GetWorkItems(QueryDefinition query)
        {
            return GetWorkItems(Settings.Project, query);
        }

        public WorkItemCollection GetWorkItems(string project_name, QueryDefinition query)
        {
            // The dictionary supplies the @project macro of the stored WIQL text, so the same
            // query can run against a named project.
            return GetWorkItems(new Query(GetWorkItemStore(), query.QueryText, new Dictionary<string, string>()
                        {
                            { "project", project_name }
                        }));
        }

        public WorkItemCollection GetWorkItems(Query query)
        {
            return query.RunQuery();
        }

        public bool AddCommit(int[] workitem_ids, string commit_hash, string note, string description)
        {
            WorkItemType wit = GetProject().WorkItemTypes["GitCommit"];

            if (wit != null)
            {
                // The commit item is saved before linking, since a new work item has no server Id
                // until its first save.
                WorkItem wi_commit = wit.NewWorkItem();
                wi_commit.Fields[CoreField.Title].Value = note;
                wi_commit.Fields[CoreField.Description].Value = description;
                wi_commit.Fields["SourceControl.Git.Commit.Hash"].Value = commit_hash;
                wi_commit.Save();
                foreach (int id in workitem_ids)
                {
                    WorkItem wi = GetWorkItemStore().GetWorkItem(id);
                    wi.Links.Add(new RelatedLink(wi_commit.Id));
                    wi.Save();
                }
            }
            // Returns true whether or not the GitCommit type was found.
            return true;
        }
    }
}
