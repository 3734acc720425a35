/*
 * Editable core of a key record: revision, whitelist, index, second key, description, type and
 * role. KeySaveRequestDto sends only this part.
 */
namespace BelviLix.Mobile.Data.Dto
{
    public class KeyDetailsBaseDto
    {
        public int DDB_Revision { get; set; }
        public string WhiteList_ServerIPs { get; set; }
        public int Index1 { get; set; }
        public string Key2 { get; set; }
        public string KeyDescription { get; set; }
        public string KeyType { get; set; }
        public string Role { get; set; }
    }
}
