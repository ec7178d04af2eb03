namespace DordeLio
{
	///@brief Reset directskim operation
	public enum AutoSkimOperation
	{
		/// - DirectSkimRunning this status running auto skim using directskim 
		DirectSkimRunning,
		/// - DirectSkimReady this status resets allowed status directskim
		DirectSkimReady,
		/// - FreezingFlagStart sets freezing flag to finish acquisition
		///
		/// freezing flag is deprecated. use DisableStreaming/EnableStreaming
		FreezingFlagStart,
		/// - FreezingFlagStop  resets freezing flag to stop freezing 
		///
		/// freezing flag is deprecated. use DisableStreaming/EnableStreaming
		FreezingFlagStop,
		/// - IntervalBasedRenew the interval-based flag renewal is due
		IntervalBasedRenew,
		/// - BiasChange the detector bias is changing
		BiasChange,
		/// - BiasChange_done the bias change is finished
		BiasChange_done
	}
}
