CREATE TABLE [Cotizacion] (
	[CotizacionMoneda] VARCHAR(3) NOT NULL,
	[CotizacionFecha] DATETIME NOT NULL,
	[CotizacionTipoCambio] DECIMAL(8,3) NOT NULL,
	[CotizacionFechaReal] DATETIME NOT NULL,
	[CotizacionVerificada] BIT NOT NULL,
	PRIMARY KEY ([CotizacionMoneda], [CotizacionFecha])
);
