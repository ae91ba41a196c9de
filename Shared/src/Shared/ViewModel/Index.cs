/*
 * Keeps the index screen's lists in shared static collections: CurrentNodes holds the children of
 * the node last navigated to, and FilteredNodes holds the pages matching the last search. The
 * single instance's constructor creates both collections and reads the grid and list scale factors
 * from the platform repository. That instance comes from a static field initializer, so the
 * collections exist before the class is first used.
 */
using Repo = Shared.DataAccessLayer.DocumentRepository;
using PlatformRepo = Shared.DataAccessLayer.PlatformSpecificInfoRepository;
using System.Collections.ObjectModel;
using System.Linq;

namespace Shared.ViewModel
{
    public class Index : Base
    {
        private static readonly Index _index = new Index();

        private Index()
        {
            IndexNode = new IndexElement("index");
            GridImageScaleFactor = PlatformRepo.Repository.GetGridImageScaleFactor();
            ListImageScaleFactor = PlatformRepo.Repository.GetListImageScaleFactor();
            ListTextScaleFactor = PlatformRepo.Repository.GetListTextScaleFactor();
            ListLineHeightScaleFactor = PlatformRepo.Repository.GetListLineHeightScaleFactor();
            GridTextScaleFactor = PlatformRepo.Repository.GetGridTextScaleFactor();
            GridLineHeightScaleFactor = PlatformRepo.Repository.GetGridLineHeightScaleFactor();
            CurrentNodes = new ObservableCollection<IndexElement>();
            FilteredNodes= new ObservableCollection<IndexElement>();
        }

        public static ObservableCollection<IndexElement> CurrentNodes {
            get;
            set;
        }

        public static ObservableCollection<IndexElement> FilteredNodes {
            get;
            set;
        }

        public static Index Idx
        {
            get {
                return _index;
            }
        }

        public static void SetCurrentNode(string id)
        {
            CurrentNode = new IndexElement(id);
        }

        /// <summary>
        /// Searches linearly and returns the position of the first item whose Id matches, or -1
        /// when none does.
        /// </summary>
        public int GetIndexOf(string id)
        {
            foreach (IndexElement item in CurrentNodes)
            {
                if (item.Id == id)
                {
                    return CurrentNodes.IndexOf(item);
                }
            }
            return -1;
        }

        /// <summary>
        /// Clears the list first, so children of the previous node never remain. The id must exist
        /// in the document repository, because a null node throws on GetType. The check compares
        /// the exact runtime type name, so a subclass of Node is not expanded. Children are added
        /// in their stored order.
        /// </summary>
        public void NavigatedTo(string id)
        {
            CurrentNodes.Clear();//Make sure CurrentNodes of Index are cleared
            SetCurrentNode(id);
            Model.IndexElement currentNode = Repo.Repository.GetNode(id);
            //Set CurrentNodes for this page if any
            if (currentNode.GetType().Name == "Node" && ((Model.Node)currentNode).Children.Count > 0)
            {
                foreach (Model.IndexElement indexElement in ((Model.Node)currentNode).Children)
                {
                    CurrentNodes.Add(new IndexElement(indexElement.Id));
                }
            }
        }

        public void UpdateSearch(string searchFilter)
        {
            FilteredNodes.Clear();
            if (searchFilter == null) return;
            // Matches the trimmed filter case-insensitively against Label or Keywords; for
            // example, " bar " matches a page labelled "Sandbar". An empty or blank filter matches
            // every page, while a null filter leaves the list empty.
            foreach (Model.Page page in Repo.Repository.GetIndexAsList().Where(page => page.Label.ToLower().Contains(searchFilter.ToLower().Trim()) || page.Keywords.ToLower().Contains(searchFilter.ToLower().Trim())))
            {
                FilteredNodes.Add(new IndexElement(page.Id));
            }
        }
    }
}
