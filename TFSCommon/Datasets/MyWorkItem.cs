/*
 * Wraps a TFS work item so callers read and write a few of its fields through one object. State
 * and Title keep a local copy of the last value set and return it ahead of the work item's own
 * value, and Save pushes pending changes to the server.
 */
using Microsoft.TeamFoundation.WorkItemTracking.Client;

namespace TFSCommon.Datasets
{
    public class MyWorkItem
    {
        private string state_ = null;
        private string title_ = null;

        Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem wi_;

        /// <summary>
        /// Lets a WorkItem be passed or assigned wherever a MyWorkItem is expected.
        /// </summary>
        public static implicit operator MyWorkItem(Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem wi)
        {
            return new MyWorkItem(wi);
        }

        public MyWorkItem()
        { }

        public MyWorkItem(Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem wi)
        {
            this.wi_ = wi;
        }

        public string ChangedBy { get { return wi_.ChangedBy; } }
        public string CreatedBy { get { return wi_.CreatedBy; } }
        public int Id { get { return wi_.Id; } }
        public bool IsDirty { get { return wi_.IsDirty; } }
        public string State { get { return state_ ?? wi_.State; } set { wi_.State = state_ = value; } }
        public string Title { get { return title_ ?? wi_.Title; } set { wi_.Title = title_ = value; } }

        public void Save()
        {
            wi_.Save();
        }
    }
}
