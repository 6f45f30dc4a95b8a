/*
 * Pairs a Result string with a RelationId list. The constructor sets the list to an empty list, so
 * it starts non-null.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.User
{
    public class MemberPayForAliWeChat
    {
        public MemberPayForAliWeChat()
        {
            RelationId = new List<string>();
        }
        public string Result
        {
            get;
            set;
        }
        public  List<string> RelationId{get;set;}
    }
}
