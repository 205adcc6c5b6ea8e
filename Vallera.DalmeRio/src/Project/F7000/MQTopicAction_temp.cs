/*
 * Pairs a display text with an MQTopicAction value; ToString gives the text, and Action gives the
 * value it stands for.
 */
using System;

namespace Vallera.DalmeRio.Project.F7000
{
    public class MQTopicAction_temp
    {
        #region Instance
        private MQTopicAction _action;
        private String _text = "";

        public MQTopicAction_temp(String text, MQTopicAction action)
        {
            _text = text;
            this._action = action;
        }
        #endregion

        public override String ToString()
        {
            return _text;
        }

        public MQTopicAction Action
        {
            get { return _action; }
        }
    }
}
