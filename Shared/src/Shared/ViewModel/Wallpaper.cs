/*
 * Exposes the document's wallpaper color, opacity and image through one shared instance, reading
 * the document repository on each access.
 */
using Repo = Shared.DataAccessLayer.DocumentRepository;
using PlatformRepo = Shared.DataAccessLayer.PlatformSpecificInfoRepository;

namespace Shared.ViewModel
{
    public class Wallpaper
    {
        private static readonly Wallpaper _wallpaper = new Wallpaper();

        private Wallpaper()
        {
        }

        public Silverlight.Color Color
        {
            get
            {
                return Repo.Repository.Wallpaper.Color;
            }
        }

        public double Opacity
        {
            get
            {
                return Repo.Repository.Wallpaper.Opacity;
            }
        }

        public byte[] Image
        {
            get
            {
                // An empty image name gives null, and the platform image load is skipped.
                if (Repo.Repository.Wallpaper.Image != "")
                {
                    return PlatformRepo.Repository.GetWallpaperImage(Repo.Repository.Wallpaper.Image);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the instance that the static field initializer created once, before first use.
        /// </summary>
        public static Wallpaper Wallpapr
        {
            get
            {
                return _wallpaper;
            }
        }
    }
}
