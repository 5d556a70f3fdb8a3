-- Schema of the protocols database (PostgreSQL) that DataManager and ProtocolsList use.
-- Identifiers are quoted as the program's SQL quotes them. Idempotent: safe to load again.

CREATE TABLE IF NOT EXISTS "DB_HEATMETER_PROTOCOL" (
    "id"                    bigserial PRIMARY KEY,
    "CzasDodania"           timestamp,
    "NrDokumentu"           text,
    "Zamawiajacy"           text,
    "Wykonawca"             text,
    "Ankieta"               text,
    "RodzajUrzadzenia"      text,
    "WersjaUrzadzenia"      text,
    "PrzeplywQp"            text,
    "Radio"                 boolean NOT NULL DEFAULT false,
    "Instalacja"            text,
    "Ilosc"                 bigint NOT NULL DEFAULT 0,
    "NazwaListy15t"         text,
    "NazwaPlikuOdczytowego" text,
    "Uzytkownik"            text,
    "CzasZapisaniaPlikow"   timestamp NOT NULL DEFAULT '2000-01-01',
    "CzasWyslaniaEmailow"   timestamp NOT NULL DEFAULT '2000-01-01',
    "Uwagi"                 text,
    "IloscZDokumentu"       text,
    "Jednostki"             text,
    -- true: the protocol is closed and listed in the summaries (Zestawienia) tab.
    "lock"                  boolean NOT NULL DEFAULT false
);

-- Mail addresses that get the list and readings files of a protocol.
CREATE TABLE IF NOT EXISTS "DB_RECIPIENTS" ("id" bigint PRIMARY KEY, "value" text NOT NULL);

-- Choices of the protocol dialog (FEditProtocol).
CREATE TABLE IF NOT EXISTS "DICT_HEATMETERTYPE" ("id" bigint PRIMARY KEY, "value" text NOT NULL);
CREATE TABLE IF NOT EXISTS "DICT_HYDROCALM3_QP" ("id" bigint PRIMARY KEY, "value" text NOT NULL);
CREATE TABLE IF NOT EXISTS "DICT_HYDROSPLITM3_QP" ("id" bigint PRIMARY KEY, "value" text NOT NULL);
CREATE TABLE IF NOT EXISTS "DICT_HYDROSONIS_UP_QP" ("id" bigint PRIMARY KEY, "value" text NOT NULL);

-- The device models FEditProtocol names and nominal flows qp [m3/h] (its defaults "1,5" and "3,5" among them).
INSERT INTO "DICT_HEATMETERTYPE" VALUES (1, 'Hydrocal M3'), (2, 'Hydrocal M4'), (3, 'Hydrosplit M3'), (4, 'Hydrosonis UP')
    ON CONFLICT ("id") DO NOTHING;
INSERT INTO "DICT_HYDROCALM3_QP" VALUES (1, '0,6'), (2, '1,5'), (3, '2,5')
    ON CONFLICT ("id") DO NOTHING;
INSERT INTO "DICT_HYDROSPLITM3_QP" VALUES (1, '0,6'), (2, '1,5'), (3, '2,5')
    ON CONFLICT ("id") DO NOTHING;
INSERT INTO "DICT_HYDROSONIS_UP_QP" VALUES (1, '0,6'), (2, '1,5'), (3, '2,5'), (4, '3,5'), (5, '6'), (6, '10'), (7, '15'),
    (8, '25'), (9, '40'), (10, '60')
    ON CONFLICT ("id") DO NOTHING;
