using LitJson;

/// <summary>
/// A server reply: rc (0 is success), msg and the data object.
/// </summary>
public class RMD
{
	public int rc;
	public string msg;
	public JsonData data;

	public void setRc(int rc) { this.rc = rc; }
	public void setMsg(string msg) { this.msg = msg; }
	public void setData(JsonData data) { this.data = data; }
}
