-- Stand-in for the readings router's database (the vendor's server, podzielniki_readingsrouter):
-- only the tables and columns PCComm reads (frmMain.10.cs GetUserStatus, PobierzBuforyZSerwera).
-- No rows: users, their devices and the settings are added by whoever runs it (see README).

-- password: md5 of the user's password as lower-case hex (frmMain.CalculateMD5Hash(...).ToLower()).
-- source: where the user's buffers are fetched from: 'portal', 'mail' or 'frc'.
-- portalLansenHubIds, portalFrcHubIds: comma-separated hub ids (source 'portal').
CREATE TABLE IF NOT EXISTS users (
    login VARCHAR(64) NOT NULL PRIMARY KEY,
    password CHAR(32) NOT NULL,
    source VARCHAR(16) NOT NULL,
    portalLansenHubIds TEXT NOT NULL DEFAULT '',
    portalFrcHubIds TEXT NOT NULL DEFAULT ''
);

-- name: readingsApiAddress, readingsApiXAuthorizationValue (portal), frcHttpAddress (frc).
CREATE TABLE IF NOT EXISTS settings (
    name VARCHAR(64) NOT NULL PRIMARY KEY,
    value TEXT NOT NULL
);

-- A user's devices: signature (mail subject / FRC file prefix), subject (portal message subject).
CREATE TABLE IF NOT EXISTS devices (
    signature VARCHAR(64) NOT NULL,
    subject VARCHAR(255) NOT NULL DEFAULT '',
    login VARCHAR(64) NOT NULL,
    PRIMARY KEY (signature, login)
);
