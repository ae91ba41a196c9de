/*
 * Copies the splash frames from the document repository once, at construction, so later repository
 * changes do not reach an existing instance.
 */
using Repo = Shared.DataAccessLayer.DocumentRepository;
using FileRepo = Shared.DataAccessLayer.FileRepository;
using System.Collections.ObjectModel;

namespace Shared.ViewModel
{
    public class Splash
    {
        public ObservableCollection<Model.Frame> Frames = new ObservableCollection<Model.Frame>();

        public Splash()
        {
            foreach (Model.Frame frame in Repo.Repository.GetSplash())
            {
                Frames.Add(frame);
            }
        }
    }
}
