/*
 * Operator-list strategy that changes only how a caller is dequeued. The mobile number is built
 * from the client session's area code and mobile entries, checked for length, and passed to the
 * service with the room id and the current call-center id.
 */
using System;
using Minolor.Common.Context;
using Minolor.Common.Log;
using Minolor.Core.Host;
using Minolor.Module.CallCenter.ViewModels;
using Minolor.Module.CallCenter.Views;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.VBS.DataContracts;
using Minolor.VBS.ServiceContracts;

namespace Minolor.Module.CallCenter.Integration
{
    public class CustomCallCenterShowOperatorListStrategy : DefaultCallCenterShowOperatorListStrategy, ICustomCallCenterShowOperatorListStrategy
    {
        public CustomCallCenterShowOperatorListStrategy(ICallCenterViewModel viewModel, ICallCenterView callCenterView, IBaseService vbsService, IConferenceController confereneController, ICallCenterOperatorListView operatorListView, ICallCenterRoomView operatorRoomView, IHost host)
            : base(viewModel, callCenterView, vbsService, confereneController, operatorListView, operatorRoomView, host) { }

        #region Overrides of CallCenterShowOperatorListStrategyBase

        protected override DequeueCallCenterResponse DeQueueCallCenter(long roomId)
        {
            // Both parts go through long.Parse, which drops leading zeros; e.g. area code "021"
            // and mobile "0912345678" give "21-912345678", 12 characters. A missing or non-numeric
            // entry throws before any check.
            string mobile = string.Format("{0}-{1}",
                long.Parse(ClientContext.Current.Session["AreaCode"].ToString()),
                long.Parse(ClientContext.Current.Session["mobile"].ToString()));
            // Length includes the hyphen, so only 8 to 18 characters in total pass. Any other
            // length is logged with the room id and number, and the dequeue is aborted with an
            // exception.
            if (mobile.Length < 8 || mobile.Length > 18)
            {
                LogManager.Instance.LogInfo(new LogData("callcenter", string.Format(@"اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.", "CustomCallCenterShowOperatorListStrategy , DequeueCallCenterResponse ", roomId.ToString(), mobile)));
                throw new Exception("شماره موبایل دارای طول مناسب نمی باشد");
            }
            return VbsService.DequeueCallCenter(roomId, StrategyViewModel.CurrentCallCenter.Id.Value, mobile);
        }
        #endregion
    }
}
