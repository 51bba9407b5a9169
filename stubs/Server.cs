// Stand-in for the game's server client, which is not rebuilt here: no request is sent.
public static class Server {
    /// <summary>
    /// Hands the request back as it is, unsent.
    /// </summary>
    public static T WrapRequest<T>(T request) {
        return request;
    }
}
