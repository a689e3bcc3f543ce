/*
 * Lists eight Outlook item kinds, post through stickynote, numbered zero to seven.
 */
namespace RalmeNo.Migrator
{
    public enum ExchangeItemOutlookTypes
    {
        post = 0,
        note = 1,
        document = 2,
        appointment = 3,
        contact = 4,
        task = 5,
        activity = 6,
        stickynote = 7,
    }
}
