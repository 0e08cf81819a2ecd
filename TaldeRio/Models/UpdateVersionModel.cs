/*
 * Carries a download location as a single bindable property. Its setter skips equal strings and
 * passes a lambda to RaisedPropertyChanged, so the notified name follows a rename of the property.
 */
using System.Linq.Expressions;
using Minolor.Common.Data.Model;
namespace TaldeRio.Models
{
    public class UpdateVersionModel : ModelBase<int>
    {
        #region Private Members
        private string _downloadUrl;
        #endregion
        #region Public Properties
        public string DownloadUrl
        {
            get { return _downloadUrl; }
            set
            {
                if (_downloadUrl == value) return;
                _downloadUrl = value;
                RaisedPropertyChanged(() => DownloadUrl);
            }
        }
        #endregion
    }
}
