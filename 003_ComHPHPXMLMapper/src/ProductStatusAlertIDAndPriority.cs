/*
 * Holds a product status alert identifier with an integer priority; both values are set only in
 * the constructor and are read-only from outside.
 */
namespace Com.HP.HPXML.Mapper
{
    public class ProductStatusAlertIDAndPriority
    {
        public UiElementMapper.UiProductStatusAlertID AlertID { get; private set; }
        public int Priority { get; private set; }

        public ProductStatusAlertIDAndPriority(UiElementMapper.UiProductStatusAlertID alertID, int priority)
        {
            AlertID = alertID;
            Priority = priority;
        }
    }
}
