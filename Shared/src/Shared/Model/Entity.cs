/*
 * Describes one resource by id, name, path, source URI and kind, with a flag for whether it is
 * cached.
 */
using System;

namespace Shared.Model
{
    public class Entity
    {
        /// <summary>
        /// Values are numbered explicitly, so casting an int to this enum maps by these numbers.
        /// </summary>
        public enum Type
        {
            Image    = 0,
            Page     = 1,
            Script   = 2,
            Style    = 3,
            Icon     = 4,
            Wallpaper = 5,
            CoachMarks = 6
        }

        public bool Cached { get; set; }

        public string Id { get; set; }

        public string Name { get; set; }

        public string Path { get; set; }

        public Uri Source { get; set; }

        public Type EntityType { get; set; }

        /// <summary>
        /// Only the kind is set here; Cached starts false and the other fields start null.
        /// </summary>
        public Entity(Type type)
        {
            EntityType = type;
        }
    }
}
