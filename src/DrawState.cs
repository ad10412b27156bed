/*
 * Holds the current drawing tool and tells subscribers when it changes. ChangeState is the
 * notifying path, while the CurrentState setter updates without notifying.
 */
namespace drawtool
{
    public enum DrawStateEnum
    {
        Cursor,
        Rectangle,
        Ellipse,
        Line
    }

    public class DrawState
    {
        #region Events
        public delegate void StateChanged(DrawStateEnum state);

        public event StateChanged StateChangedEvent;
        #endregion
        #region member variables        
        private DrawStateEnum currentState = DrawStateEnum.Cursor;
        #endregion
        #region Properties
        public DrawStateEnum CurrentState
        {
            get
            {
                return currentState;
            }
            // Assigns without raising StateChangedEvent, so listeners keep showing the previous
            // state.
            set
            {
                currentState = value;
            }
        }
        #endregion

        #region Methods
        public void ChangeState(DrawStateEnum state)
        {
            currentState = state;
            // Raised on every call, even when the state is unchanged; the null check skips raising
            // when nobody has subscribed.
            if (StateChangedEvent != null)
            {
                StateChangedEvent(state);
            }
        }
        #endregion
    }
}
