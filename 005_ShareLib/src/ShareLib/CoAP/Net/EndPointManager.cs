namespace ShareLib.CoAP.Net
{
	public static class EndPointManager
	{
		// The default CoAP endpoint.
		private static IEndPoint _default;

		// Returns the default CoAP endpoint.
		private static IEndPoint GetDefaultEndPoint()
		{ 
			// The second check inside the lock means only the first caller creates and starts the
			// endpoint; every later caller gets that same instance.
			if (_default == null)
			{
				lock (typeof(EndPointManager))
				{
                    if (_default == null) {
                        _default = CreateEndPoint();
                    }
				}
			}
			return _default;
		}

		// Creates and starts a new CoAPEndPoint on an automatically assigned port
		private static IEndPoint CreateEndPoint()
		{
			// Port 0 asks the system for a free port.
			CoAPEndPoint endpoint = new CoAPEndPoint(0);
			endpoint.Start();
			return endpoint;
		}

		// Returns the default CoAP endpoint. 
		public static IEndPoint Default 
		{
			get { return GetDefaultEndPoint(); }
		}
	}
}
