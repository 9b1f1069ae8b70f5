CREATE TABLE PCPlanPago (
	PCPlanPagoID INTEGER PRIMARY KEY,
	CorredorId INTEGER,
	ContratanteRut TEXT
);
