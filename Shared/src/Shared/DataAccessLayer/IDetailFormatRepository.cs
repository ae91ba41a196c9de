/*
 * Contract for a store holding one settable DetailFormat and nothing else.
 */
using Shared.Model;

namespace Shared.DataAccessLayer
{
    interface IDetailFormatRepository
    {
        DetailFormat DetailFormat { get; set; }
    }
}
