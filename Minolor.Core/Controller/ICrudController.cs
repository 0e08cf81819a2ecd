/*
 * Adds save and load-data operations to a UI controller over a model type.
 */
namespace Minolor.Core.Controller
{
    public interface ICrudController<TModel>:IUIController
    {
        void Save();
        void LoadData();

    }
}
