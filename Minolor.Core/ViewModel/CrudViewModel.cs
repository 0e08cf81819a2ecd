/*
 * Adds load, save, add, edit and delete commands and a data source collection to the UI view model
 * for CRUD views to bind to. Each setter returns early when the new value is the same reference as
 * the current one and otherwise stores it and raises PropertyChanged with the name written as a
 * string, so renaming a property means changing that string too.
 */
using System.Windows.Input;
using Minolor.Common.Collections;

namespace Minolor.Core.ViewModel
{
    public class CrudViewModel<TModel> : UIViewModel, ICrudViewModel<TModel>
    {
        #region Fileds
        private ICommand _loadDataCommand;
        private ICommand _saveDataCommand;
        private ICommand _addEntityCommand;
        private ICommand _editEntityCommand;
        /// <summary>
        /// Backs DeleteEntityCommand.
        /// </summary>
        private ICommand _deleEntityCommand;
        private ObservableCollection<TModel> _dataSource; 
        #endregion
        #region Proeprties

        public ICommand SaveDataCommand
        {
            get { return _saveDataCommand; }
            set
            {
                // Commands are compared by reference; assigning the same instance again raises
                // nothing.
                if (_saveDataCommand == value)
                    return;
                _saveDataCommand = value;
                RaisedPropertyChanged("SaveDataCommand");

            }
        }

        public ICommand LoadDataCommand
        {
            get { return _loadDataCommand; }
            set
            {
                if (_loadDataCommand == value)
                    return;
                _loadDataCommand = value;
                RaisedPropertyChanged("LoadDataCommand");
            }
        }

        public ICommand AddEntityCommand
        {
            get { return _addEntityCommand; }
            set
            {
                if (_addEntityCommand == value)
                    return;
                _addEntityCommand = value;
                RaisedPropertyChanged("AddEntityCommand");

            }
        }

        public ICommand EditEntityCommand
        {
            get { return _editEntityCommand; }
            set
            {
                if (_editEntityCommand == value)
                    return;
                _editEntityCommand = value;
                RaisedPropertyChanged("EditEntityCommand");
            }
        }

        public ICommand DeleteEntityCommand
        {
            get { return _deleEntityCommand; }
            set
            {
                if (_deleEntityCommand == value)
                    return;
                _deleEntityCommand = value;
                RaisedPropertyChanged("DeleteEntityCommand");

            }
        }

        /// <summary>
        /// Replacing the collection raises a DataSource notification; adding or removing items in
        /// the same collection does not pass through this setter.
        /// </summary>
        public ObservableCollection<TModel> DataSource
        {
            get { return _dataSource; }
            set
            {
                if (_dataSource == value)
                    return;
                _dataSource = value;
                RaisedPropertyChanged("DataSource");
            }
        }
        #endregion
    }
}
