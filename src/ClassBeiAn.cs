using System;

namespace 备案批量查询
{
	/// <summary>
	/// One filing source: a section of the sources file names the source (SiteName), its query
	/// address with "{domain}" where the domain goes (Url), its charset (Charset), one pattern a
	/// result field whose first group is the value (OwnerNameExp, TypeExp, ICPNumExp, SiteNameExp,
	/// SiteUrlExp, AddTimeExp, BeiAnExp) and the seconds to wait before a retry (ErrTimeCycle).
	/// </summary>
	internal class ClassBeiAn
	{
		public string SiteName;
		public string sUrl;
		public string sCharset;
		public string sOwnerNameExp, sTypeExp, sICPNumExp, sSiteNameExp, sSiteUrlExp, sAddTimeExp, sBeiAnExp;
		public int ErrTimeCycle;
		public int ErrTimeCycleCount;

		public bool BeErr;
		public string sOwnerName, sType, sICPNum, sSiteName, sSiteUrl, sAddTime, sBeiAn;

		public ClassBeiAn(Ini ini, string section)
		{
			SiteName = ini.ReadValue(section, "SiteName");
			sUrl = ini.ReadValue(section, "Url");
			sCharset = ini.ReadValue(section, "Charset");
			sOwnerNameExp = ini.ReadValue(section, "OwnerNameExp");
			sTypeExp = ini.ReadValue(section, "TypeExp");
			sICPNumExp = ini.ReadValue(section, "ICPNumExp");
			sSiteNameExp = ini.ReadValue(section, "SiteNameExp");
			sSiteUrlExp = ini.ReadValue(section, "SiteUrlExp");
			sAddTimeExp = ini.ReadValue(section, "AddTimeExp");
			sBeiAnExp = ini.ReadValue(section, "BeiAnExp");
			int.TryParse(ini.ReadValue(section, "ErrTimeCycle"), out ErrTimeCycle);
		}

		/// <summary>
		/// Fetches the domain's filing page and fills the result fields from it; BeErr is set when
		/// no page came back.
		/// </summary>
		public void GetBeinAnInfo(string sDomain)
		{
			SetBeiAnInfo(new ClassGetHtmlCode().GetHtmlCode(sUrl.Replace("{domain}", sDomain), sCharset));
		}

		internal void SetBeiAnInfo(string sHtml)
		{
			BeErr = sHtml.Trim() == "";
			sOwnerName = BeErr ? "" : ClassRegExp.GetExpString(sHtml, sOwnerNameExp);
			sType = BeErr ? "" : ClassRegExp.GetExpString(sHtml, sTypeExp);
			sICPNum = BeErr ? "" : ClassRegExp.GetExpString(sHtml, sICPNumExp);
			sSiteName = BeErr ? "" : ClassRegExp.GetExpString(sHtml, sSiteNameExp);
			sSiteUrl = BeErr ? "" : ClassRegExp.GetExpString(sHtml, sSiteUrlExp);
			sAddTime = BeErr ? "" : ClassRegExp.GetExpString(sHtml, sAddTimeExp);
			sBeiAn = BeErr ? "" : ClassRegExp.GetExpString(sHtml, sBeiAnExp);
		}
	}
}
