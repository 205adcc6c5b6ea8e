/*
 * Pairs a display text with an MQTopicPubMode value; ToString returns the text, so formatting the
 * object shows the text while TopicPubMode carries the value.
 */
using System;

namespace Vallera.DalmeRio.Project.F7000
{
    public class MQPubMode
    {
        #region Instance
        private MQTopicPubMode _topicPubMode;

        private String _text = "";

        public MQPubMode(String text, MQTopicPubMode mode)
        {
            _text = text;

            this._topicPubMode = mode;
        }

        #endregion

        public MQTopicPubMode TopicPubMode
        {
            get
            {
                return _topicPubMode;
            }
        }

        public override String ToString()
        {
            return _text;
        }
    }
}
