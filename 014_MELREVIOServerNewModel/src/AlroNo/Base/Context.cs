/*
 * Wraps a reply as a result string, a message and the Body payload.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Base
{
  public  class Context
    {
       public string result {get; set; }
       public string resMessage { get; set; }
       public Body Body { get; set; }
    }
}
