/*
 * Feeds ';'-separated key:value messages to the static parser. A good message sets the flow and
 * user fields and raises OnExternalCall once; the two malformed ones leave both the fields and the
 * call count unchanged.
 */
using JDSystem.ExternalMes;
using Xunit;

namespace Lab.Tests
{
	public class ExternalMesTests
	{
		[Fact]
		public void KeyValueMessageFillsTheFieldsAndABadOneChangesNothing()
		{
			UnityEngine.PlayerLoop.Reset();
			int calls = 0;
			_JDExternalMesMgr_S.GetExternalMes onCall = () => calls++;
			_JDExternalMesMgr_S.OnExternalCall += onCall;
			try
			{
				_JDExternalMesMgr_S.ParseExternalMes("FlowName:Ohm;FlowNumber:12;RuntimeMode:exam;UserName:li;UserType:student;");
				Assert.Equal(1, calls);
				Assert.Equal("Ohm", _JDExternalMesMgr_S.SyName);
				Assert.Equal("12", _JDExternalMesMgr_S.SyNumber);
				Assert.Equal("exam", _JDExternalMesMgr_S.RuntimeMode);
				Assert.Equal("li", _JDExternalMesMgr_S.UserName);
				Assert.Equal("student", _JDExternalMesMgr_S.UserType);
				Assert.Null(_JDExternalMesMgr_S.UserPassword);

				// An unknown key, or a value holding ':', rejects the whole message.
				_JDExternalMesMgr_S.ParseExternalMes("FlowName:Other;Colour:red");
				_JDExternalMesMgr_S.ParseExternalMes("FlowName:a:b");
				Assert.Equal(1, calls);
				Assert.Equal("Ohm", _JDExternalMesMgr_S.SyName);
			}
			finally
			{
				// The event is static, so the handler is removed even when an assertion throws;
				// otherwise later tests would still be counting into this closure.
				_JDExternalMesMgr_S.OnExternalCall -= onCall;
			}
		}
	}
}
