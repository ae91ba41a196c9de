/*
 * Pairs an Id with a display Name; both stay null until assigned.
 */
using System;

namespace Shared.Model
{
    public class Locality
    {
         #region Properties
        public String Id { get; set; }
        public String Name { get; set; }
        #endregion
    }
}
