/*
 * Lets the user pick a team and writes that choice into the relation record of one order. Init
 * must run first: it stores the room state model whose _order_no Save reads, and it loads the team
 * list. Selecting a team sets CanSave. Save then finds the order's relation rows, updates the
 * first one and shows the service's answer.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using Model;

namespace RoomManager.ViewModel
{
    public class JionTeamViewModel : BaseViewModel
    {
        private RoomMaxStateModel _maxStateModel;
        public void Init(RoomMaxStateModel maxStateModel)
        {
            _maxStateModel = maxStateModel;
            // The query asks only for teams whose State is "2".
            TuTeamObc = ServiceConnect.UserConnect.SearchUTeam(new TUTeam{State = "2"});
        }

        public bool Save()
        {
            var orderRelaCollection = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela { OrderNo = _maxStateModel._order_no });
            // If the order has no relation row, nothing is written and Save still reports true.
            if (orderRelaCollection.Any())
            {
                // Only the first row returned is changed; it gets the chosen team's RelaCode and a
                // GroupMark of "2".
                orderRelaCollection[0].RelaCode = SelectTuTeam.RelaCode;
                orderRelaCollection[0].GroupMark = "2"; 
                string updateResult = ServiceConnect.UserConnect.UpdateUOrderRela(orderRelaCollection[0]);
                // The update counts as successful only when the service returns exactly
                // Constants.SUCCESS; any other string is shown to the user as the message.
                if (updateResult.Equals(Constants.SUCCESS))
                {
                    CustomShowMessage.ShowMessage(null,
                                                  new EventHandlerArgs() { Message = Constants.SUCCESS });
                    return true;
                }
                else
                {
                    CustomShowMessage.ShowMessage(null,
                                                  new EventHandlerArgs { Message = updateResult });
                    return false;
                }
                
            }
            return true;
        }

        private ObservableCollection<TUTeam> _tuTeamObc;

        public ObservableCollection<TUTeam> TuTeamObc
        {
            get { return _tuTeamObc; }
            set
            {
                _tuTeamObc = value;
                RaisePropertyChanged("TuTeamObc");
            }
        }

        private TUTeam _selectTuTeam;

        public TUTeam SelectTuTeam
        {
            get { return _selectTuTeam; }
            set
            {
                _selectTuTeam = value;
                RaisePropertyChanged("SelectTuTeam");
                // CanSave follows the selection, so it is false whenever no team is selected.
                CanSave = _selectTuTeam != null;
            }
        }

        private bool _canSave;
        public bool CanSave
        {
            get { return _canSave; }
            set
            {
                _canSave = value;
                RaisePropertyChanged("CanSave");
            }
        }
    }
}
