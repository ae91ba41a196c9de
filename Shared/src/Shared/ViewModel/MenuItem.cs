/*
 * Carries one menu entry's label, action and message fields, and resolves its icon id to a URI and
 * to raw bytes on every read.
 */
using FileRepo = Shared.DataAccessLayer.FileRepository;
using PlatformRepo = Shared.DataAccessLayer.PlatformSpecificInfoRepository;
using System;

namespace Shared.ViewModel
{
    public class MenuItem
    {
        /// <summary>
        /// The raw icon id stays internal; outside code reaches the icon through IconURI or
        /// IconContents.
        /// </summary>
        internal string Icon { get; set; }

        public string Label { get; set; }

        public Uri IconURI
        {
            get
            {
                return FileRepo.Repository.GetUriFromEntityById(Icon);
            }
        }

        public byte[] IconContents
        {
            get
            {
                return PlatformRepo.Repository.GetIconImage(Icon);
            }
        }

        public Actions Action { get; set; }

        public string Page { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }
    }
}
