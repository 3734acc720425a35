namespace NativeLibrary
{
	using System.Diagnostics.Contracts;
	using global::System;
	using global::Foundation;
	using global::UIKit;
	using global::ObjCRuntime;
	using global::CoreGraphics;
	using global::CoreFoundation;
	using global::SystemConfiguration;
	
#if NATIVELIBRARY_DEFINITIONS_OF_GENERATED_CLASSES // their generated classes are built (BRAMETOGeneratedClasses.cs): one of the two per compile
	// @interface TBDIDTDeviceController : NSObject <BRAMETOConnectionCallback>
	[BaseType (typeof(NSObject))]
	interface TBDIDTDeviceController : BRAMETOConnectionCallback
	{
		/// <summary>
		/// Bound to the native class method shareController; the binding keeps no instance of its
		/// own, so every read returns whatever object the native side hands back. Each Export
		/// string must match its Objective-C selector exactly, including the trailing colon on
		/// selectors that take an argument, or the native call fails at runtime. C# names may
		/// differ from the selectors: getSettings, isAudiojackPlugged and frameworkVersion surface
		/// as read-only properties. The BRAMETOConnectionCallback method is exported because the type
		/// adopts that protocol.
		/// </summary>
		[Static, Export ("shareController")]
		TBDIDTDeviceController ShareController { get; }
		
		// -(void)setup:(BRAMETOSettings *)settings;
		[Export ("setup:")]
		void Setup (BRAMETOSettings settings);
		
		// -(BRAMETOSettings *)getSettings;
		[Export ("getSettings")]
		BRAMETOSettings Settings { get; }
		
		// -(void)startTransaction:(BRAMETOStartTransactionParams *)params;
		[Export ("startTransaction:")]
		void StartTransaction (BRAMETOStartTransactionParams @params);
		
		// -(void)stopTransaction;
		[Export ("stopTransaction")]
		void StopTransaction ();
		
		// -(void)discoverAndConnect:(BRAMETOBaseConnectionParams *)paramConnection;
		[Export ("discoverAndConnect:")]
		void DiscoverAndConnect (BRAMETOBaseConnectionParams paramConnection);
		
		// -(void)stopDiscovering;
		[Export ("stopDiscovering")]
		void StopDiscovering ();
		
		// -(void)disconnect;
		[Export ("disconnect")]
		void Disconnect ();
		
		// -(BOOL)isAudiojackPlugged;
		[Export ("isAudiojackPlugged")]
		bool IsAudiojackPlugged { get; }
		
		// -(NSString *)frameworkVersion;
		[Export ("frameworkVersion")]
		string FrameworkVersion { get; }
		
		// -(void)loadConfigWithXml:(NSString *)xmlData;
		[Export ("loadConfigWithXml:")]
		void LoadConfigWithXml (string xmlData);
		
		// -(void)loadConfig:(BRAMETOConfigData *)configData;
		[Export ("loadConfig:")]
		void LoadConfig (BRAMETOConfigData configData);
		
		// -(void)getDeviceInformation;
		[Export ("getDeviceInformation")]
		void GetDeviceInformation ();
		
		// -(BRAMETOBaseCommand *)executeCommand:(BRAMETOBaseCommand *)command;
		[Export ("executeCommand:")]
		BRAMETOBaseCommand ExecuteCommand (BRAMETOBaseCommand command);
		
		// -(void)executeCommandAsync:(BRAMETOBaseCommand *)command;
		[Export ("executeCommandAsync:")]
		void ExecuteCommandAsync (BRAMETOBaseCommand command);
		
		// -(void)BRAMETOConnectionCallback_didConnectionResult:(BRAMETODevice *)device;
		[Export ("BRAMETOConnectionCallback_didConnectionResult:")]
		void BRAMETOConnectionCallback_didConnectionResult (BRAMETODevice device);
	}
#endif
}
