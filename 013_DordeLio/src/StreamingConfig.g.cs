namespace DordeLio {
    [System.SerializableAttribute()]
    public class StreamingConfig {
        public CaptureConfig captureConfig;

        public ServerConfig serverConfig;

        public StreamingConfig(StreamingConfig streamingConfig) {
            this.captureConfig = new CaptureConfig(streamingConfig.captureConfig);
            this.serverConfig = new ServerConfig(streamingConfig.serverConfig);
        }

        public StreamingConfig() {
            this.captureConfig = new CaptureConfig();
            this.serverConfig = new ServerConfig();
        }
    }
}
