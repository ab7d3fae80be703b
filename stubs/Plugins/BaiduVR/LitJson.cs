// Stand-in for the classroom SDK's copy of LitJson (Baidu.VR.LitJson): hands on to the LitJson package.
namespace Baidu.VR.LitJson
{
	public class JsonData : global::LitJson.JsonData { }
}
