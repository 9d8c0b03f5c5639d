using LitJson;

/// <summary>
/// A server reply: rc (0 is success; -1 while no reply was parsed), msg and the data object.
/// </summary>
public class RMD
{
	public int rc = -1;
	public string msg;
	public JsonData data;

	public void setRc(int rc) { this.rc = rc; }
	public void setMsg(string msg) { this.msg = msg; }
	public void setData(JsonData data) { this.data = data; }
}
