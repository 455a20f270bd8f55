using Newtonsoft.Json;

namespace ExternalInfrastructureApi.Swagger.Model
{
    /// <summary>
    /// Body of POST api/v2/account/login.
    /// </summary>
    public class LoginParams
    {
        [JsonProperty("username")]
        public string Username { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        public LoginParams(string Username, string Password)
        {
            this.Username = Username;
            this.Password = Password;
        }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }

    /// <summary>
    /// Answer of the login call. The token is the whole Authorization header value.
    /// </summary>
    public class BearerToken
    {
        [JsonProperty("token")]
        public string Token { get; set; }
    }

    public class DtoUser
    {
        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
