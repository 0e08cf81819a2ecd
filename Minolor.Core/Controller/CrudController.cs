/*
 * Extends the UI controller with a data source collection and empty virtual Save and LoadData
 * hooks for subclasses to override; the constructor only forwards the view, CRUD view model and
 * host to UIController and leaves DataSource null.
 */
using System.Collections.ObjectModel;
using Minolor.Core.Host;
using Minolor.Core.View;
using Minolor.Core.ViewModel;

namespace Minolor.Core.Controller
{
    public class CrudController<TModel>:UIController,ICrudController<TModel>
    {
        #region Properties

        public ObservableCollection<TModel> DataSource { get;protected set; }
        #endregion
        #region Ctors

        public CrudController(IView view,ICrudViewModel<TModel> viewModel,IHost host) : base(view, viewModel, host)
        {
        }
        #endregion
        #region Methods

        public virtual void  Save(){}
        public virtual void LoadData() { }
        #endregion
    }
}
