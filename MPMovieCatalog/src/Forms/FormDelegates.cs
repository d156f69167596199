/*
 * Callback shapes for forms: cancel, select items, insert or update a reference item returning a
 * long, and delete by ids.
 */
using System.Collections;

using MPMovieCatalog.Domain;
namespace MPMovieCatalog.Forms
{
    public delegate void CancelHandler();
    public delegate ArrayList SelectDelegate();
    public delegate long InsertOrUpdateDelegate(ReferenceItem referenceItem);
    public delegate void DeleteDelegate(ArrayList ids);
}
