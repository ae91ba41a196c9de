/*
 * Exposes the document's coach-mark settings through one shared instance. Color and opacity are
 * read from the document repository on each access, and the image bytes are loaded through the
 * platform repository.
 */
using Repo = Shared.DataAccessLayer.DocumentRepository;
using PlatformRepo = Shared.DataAccessLayer.PlatformSpecificInfoRepository;
using Shared.DataAccessLayer;

namespace Shared.ViewModel
{
    public class CoachMarks
    {
        private static readonly CoachMarks _coachmarks = new CoachMarks();

        private CoachMarks()
        {
        }

        public static CoachMarks CoachMrks
        {
            get
            {
                return _coachmarks;
            }
        }

        /// <summary>
        /// Kept only in memory on the shared instance, so it starts false each time the process
        /// starts.
        /// </summary>
        public bool CoachMarksShown {
            get;
            set;
        }

        public Silverlight.Color Color
        {
            get
            {
                return Repo.Repository.CoachMarks.Color;
            }
        }

        public double Opacity
        {
            get
            {
                return Repo.Repository.CoachMarks.Opacity;
            }
        }

        public byte[] Image
        {
            get
            {
                // An empty image name gives null, and the platform repository is not called.
                if (Repo.Repository.CoachMarks.Image != "")
                {
                    return PlatformRepo.Repository.GetCoachMarksImage(Repo.Repository.CoachMarks.Image);
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
