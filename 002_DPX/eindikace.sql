CREATE TABLE dbo.cisvyk (
    vkod CHAR(5) NOT NULL,
    nazev NVARCHAR(60)
);

CREATE TABLE dbo.agentura (
    idAgentury UNIQUEIDENTIFIER NOT NULL,
    nazev NVARCHAR(60)
);

CREATE TABLE dbo.poukaz (
    idPoukazu UNIQUEIDENTIFIER NOT NULL
);

CREATE TABLE dbo.poukazvyk (
    idVety UNIQUEIDENTIFIER NOT NULL,
    idPoukazu UNIQUEIDENTIFIER,
    porcislo INT NOT NULL,
    vkod CHAR(5) NOT NULL,
    nazev NVARCHAR(60),
    frekvence NVARCHAR(40),
    poznamka NTEXT,
    datumy NTEXT
);
