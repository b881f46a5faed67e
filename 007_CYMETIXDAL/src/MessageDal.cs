using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 站内消息
    /// </summary>
    public class MessageDal : BaseRepository<MessageModel>
    {
    }
}
