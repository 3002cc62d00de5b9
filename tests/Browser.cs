using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace UIS.Tests
{
	// A user's browser for the page tests, against the site that test.sh starts: keeps the
	// session cookie and posts a page back with its hidden fields, as a form would.
	public class Browser
	{
		const string Root = "http://127.0.0.1:8080/";
		readonly HttpClient client = new HttpClient( new HttpClientHandler { CookieContainer = new CookieContainer() } );
		public string Html;
		public string Url;

		public Browser( string userId = null, string password = null ) {
			if ( userId != null )
				Get( "Login.aspx" ).Post( "txtId", userId, "txtPassword", password, "btnLogin", "로그인" );
		}

		public Browser Get( string path ) {
			return Read( client.GetAsync( Root + path ).Result );
		}

		// Posts the page last read back to its own address: its hidden fields, then name, value pairs.
		public Browser Post( params string[] fields ) {
			var form = new Dictionary<string, string>();
			foreach ( Match m in Regex.Matches( Html, "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"" ) )
				form[m.Groups[1].Value] = m.Groups[2].Value;
			for ( int i = 0; i < fields.Length; i += 2 )
				form[fields[i]] = fields[i + 1];
			return Read( client.PostAsync( Url, new FormUrlEncodedContent( form ) ).Result );
		}

		Browser Read( HttpResponseMessage response ) {
			Html = response.Content.ReadAsStringAsync().Result;
			response.EnsureSuccessStatusCode();
			Url = response.RequestMessage.RequestUri.ToString();
			return this;
		}

		public string Find( string pattern ) {
			return WebUtility.HtmlDecode( Regex.Match( Html, pattern ).Groups[1].Value );
		}

		public string Label( string id ) {
			return Find( "id=\"" + id + "\"[^>]*>([^<]*)<" );
		}

		public string Value( string name ) {
			return Find( "value=\"([^\"]*)\" name=\"" + name + "\"" );
		}
	}
}
