/*
 * Tracks the page URI the app navigates to and keeps the index's current node in step with it.
 */
using Repo = Shared.DataAccessLayer.DocumentRepository;
using FileRepo = Shared.DataAccessLayer.FileRepository;
using System;

namespace Shared.ViewModel
{
    public class Content : Base
    {
        private static readonly Content _content = new Content();

        private Content()
        {
        }

        public Uri CurrentPage { get; set; }

        public static Content Contnt
        {
            get
            {
                return _content;
            }
        }

        public void NavigatedTo(string id)
        {
            // Only ids found in the document repository change the index's current node.
            // CurrentPage is updated for every id, including ids the document does not contain.
            if (Repo.Repository.GetNode(id) != null)
            {
                Index.SetCurrentNode(id);
            }
            CurrentPage = FileRepo.Repository.GetUriFromEntityById(id);
        }
    }
}
