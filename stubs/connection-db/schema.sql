-- Stands in for the Unity Connection server's Informix directory database (UnityDirDB): the tables,
-- views, fn_tolower and csp_* procedures that the program queries and calls, on PostgreSQL.
-- Object ids are uuid text. Column names are lower case, as Informix returns them.

CREATE TABLE tbl_partition (
    objectid text PRIMARY KEY DEFAULT gen_random_uuid()::text,
    name text NOT NULL UNIQUE,
    description text
);

CREATE TABLE tbl_location (
    objectid text PRIMARY KEY DEFAULT gen_random_uuid()::text,
    displayname text NOT NULL,
    hostaddress text
);

CREATE TABLE tbl_globaluser (
    objectid text PRIMARY KEY DEFAULT gen_random_uuid()::text,
    alias text NOT NULL UNIQUE,
    firstname text,
    lastname text,
    displayname text,
    city text,
    department text,
    smtpaddress text,
    isusertemplate smallint NOT NULL DEFAULT 0,
    partitionobjectid text REFERENCES tbl_partition
);

CREATE TABLE tbl_contact (
    objectid text PRIMARY KEY DEFAULT gen_random_uuid()::text,
    alias text NOT NULL UNIQUE,
    firstname text,
    lastname text,
    displayname text,
    city text,
    department text,
    smtpaddress text,
    partitionobjectid text REFERENCES tbl_partition
);

CREATE TABLE tbl_distributionlist (
    objectid text PRIMARY KEY DEFAULT gen_random_uuid()::text,
    alias text NOT NULL UNIQUE,
    displayname text NOT NULL UNIQUE,
    allowcontacts smallint NOT NULL DEFAULT 0,
    allowforeignmessage smallint NOT NULL DEFAULT 0,
    ispublic smallint NOT NULL DEFAULT 1,
    partitionobjectid text REFERENCES tbl_partition,
    creationtime timestamp NOT NULL DEFAULT now()
);

-- Extensions: the primary one of each object (isprimary 1) and its alternates.
CREATE TABLE tbl_dtmfaccessid (
    objectid text PRIMARY KEY DEFAULT gen_random_uuid()::text,
    dtmfaccessid text NOT NULL,
    isprimary smallint NOT NULL DEFAULT 1,
    partitionobjectid text NOT NULL REFERENCES tbl_partition,
    parent_globaluserobjectid text REFERENCES tbl_globaluser ON DELETE CASCADE,
    parent_contactobjectid text REFERENCES tbl_contact ON DELETE CASCADE,
    parent_distributionlistobjectid text REFERENCES tbl_distributionlist ON DELETE CASCADE,
    UNIQUE (partitionobjectid, dtmfaccessid),
    CHECK (num_nonnulls(parent_globaluserobjectid, parent_contactobjectid, parent_distributionlistobjectid) = 1)
);

CREATE TABLE tbl_alternatename (
    objectid text PRIMARY KEY DEFAULT gen_random_uuid()::text,
    firstname text,
    lastname text,
    globaluserobjectid text REFERENCES tbl_globaluser ON DELETE CASCADE,
    contactobjectid text REFERENCES tbl_contact ON DELETE CASCADE,
    CHECK (num_nonnulls(globaluserobjectid, contactobjectid) = 1)
);

CREATE TABLE tbl_smtpproxyaddress (
    objectid text PRIMARY KEY DEFAULT gen_random_uuid()::text,
    smtpaddress text NOT NULL,
    object_globaluserobjectid text REFERENCES tbl_globaluser ON DELETE CASCADE,
    object_contactobjectid text REFERENCES tbl_contact ON DELETE CASCADE,
    object_distributionlistobjectid text REFERENCES tbl_distributionlist ON DELETE CASCADE,
    CHECK (num_nonnulls(object_globaluserobjectid, object_contactobjectid, object_distributionlistobjectid) = 1)
);

CREATE TABLE tbl_distributionlistmember (
    objectid text PRIMARY KEY DEFAULT gen_random_uuid()::text,
    distributionlistobjectid text NOT NULL REFERENCES tbl_distributionlist ON DELETE CASCADE,
    memberglobaluserobjectid text REFERENCES tbl_globaluser ON DELETE CASCADE,
    membercontactobjectid text REFERENCES tbl_contact ON DELETE CASCADE,
    memberdistributionlistobjectid text REFERENCES tbl_distributionlist ON DELETE CASCADE,
    CHECK (num_nonnulls(memberglobaluserobjectid, membercontactobjectid, memberdistributionlistobjectid) = 1)
);

CREATE VIEW vw_partition AS
    SELECT objectid, name, description FROM tbl_partition;

CREATE VIEW vw_location AS
    SELECT objectid, displayname, hostaddress FROM tbl_location;

-- A view joined with vw_dtmfaccessid, vw_smtpproxyaddress or vw_alternatename is queried with
-- unqualified property names, so those views carry no column of the same name but the one compared.
CREATE VIEW vw_globaluser_admin AS
    SELECT u.objectid, u.alias, u.firstname, u.lastname, u.displayname, u.city, u.department,
           d.dtmfaccessid, u.smtpaddress, u.isusertemplate, u.partitionobjectid
    FROM tbl_globaluser u
    LEFT JOIN tbl_dtmfaccessid d ON d.parent_globaluserobjectid = u.objectid AND d.isprimary = 1;

CREATE VIEW vw_contact AS
    SELECT c.objectid, c.alias, c.firstname, c.lastname, c.displayname, c.city, c.department,
           d.dtmfaccessid, c.smtpaddress, c.partitionobjectid
    FROM tbl_contact c
    LEFT JOIN tbl_dtmfaccessid d ON d.parent_contactobjectid = c.objectid AND d.isprimary = 1;

CREATE VIEW vw_distributionlist AS
    SELECT l.objectid, l.alias, l.displayname, d.dtmfaccessid, l.allowcontacts, l.allowforeignmessage,
           l.ispublic, l.partitionobjectid, l.creationtime
    FROM tbl_distributionlist l
    LEFT JOIN tbl_dtmfaccessid d ON d.parent_distributionlistobjectid = l.objectid AND d.isprimary = 1;

CREATE VIEW vw_dtmfaccessid AS
    SELECT objectid, dtmfaccessid, isprimary, partitionobjectid, parent_globaluserobjectid,
           parent_contactobjectid, parent_distributionlistobjectid
    FROM tbl_dtmfaccessid;

CREATE VIEW vw_alternatename AS
    SELECT objectid, firstname, lastname, globaluserobjectid, contactobjectid FROM tbl_alternatename;

CREATE VIEW vw_smtpproxyaddress AS
    SELECT objectid, smtpaddress, object_globaluserobjectid, object_contactobjectid, object_distributionlistobjectid
    FROM tbl_smtpproxyaddress;

-- Every SMTP address the server answers to, in lower case: primary addresses and proxy addresses.
CREATE VIEW vw_smtpaddress AS
    SELECT objectid, lower(smtpaddress) AS smtpaddress, objectid AS object_globaluserobjectid,
           NULL::text AS object_contactobjectid, NULL::text AS object_distributionlistobjectid, 1::smallint AS isprimary
    FROM tbl_globaluser WHERE smtpaddress IS NOT NULL
    UNION ALL
    SELECT objectid, lower(smtpaddress), object_globaluserobjectid, object_contactobjectid,
           object_distributionlistobjectid, 0::smallint
    FROM tbl_smtpproxyaddress;

-- One row per membership; alias and displayname are the member's.
CREATE VIEW vw_distributionlistmember AS
    SELECT m.objectid, m.distributionlistobjectid, m.memberglobaluserobjectid, m.membercontactobjectid,
           m.memberdistributionlistobjectid,
           coalesce(u.alias, c.alias, l.alias) AS alias,
           coalesce(u.displayname, c.displayname, l.displayname) AS displayname,
           coalesce(u.isusertemplate, 0::smallint) AS isusertemplate
    FROM tbl_distributionlistmember m
    LEFT JOIN tbl_globaluser u ON u.objectid = m.memberglobaluserobjectid
    LEFT JOIN tbl_contact c ON c.objectid = m.membercontactobjectid
    LEFT JOIN tbl_distributionlist l ON l.objectid = m.memberdistributionlistobjectid;

CREATE FUNCTION fn_tolower(pText text) RETURNS text
    LANGUAGE sql IMMUTABLE AS $$ SELECT lower(pText) $$;

-- Creates a distribution list (with its extension when one is given) and returns its object id.
CREATE FUNCTION csp_distributionlistcreate(
    pAlias text, pDisplayName text, pPartitionObjectID text,
    pAllowContacts smallint DEFAULT 0, pAllowForeignMessage smallint DEFAULT 0, pIsPublic text DEFAULT '1',
    pDTMFAccessID text DEFAULT NULL, pObjectID text DEFAULT NULL) RETURNS text
LANGUAGE plpgsql AS $$
DECLARE
    vObjectID text := coalesce(pObjectID, gen_random_uuid()::text);
BEGIN
    INSERT INTO tbl_distributionlist (objectid, alias, displayname, allowcontacts, allowforeignmessage, ispublic, partitionobjectid)
    VALUES (vObjectID, pAlias, pDisplayName, pAllowContacts, pAllowForeignMessage, pIsPublic::smallint, pPartitionObjectID);
    IF coalesce(pDTMFAccessID, '') <> '' THEN
        INSERT INTO tbl_dtmfaccessid (dtmfaccessid, partitionobjectid, parent_distributionlistobjectid)
        VALUES (pDTMFAccessID, pPartitionObjectID, vObjectID);
    END IF;
    RETURN vObjectID;
END $$;

-- Adds a user, contact or list to a list and returns the membership's object id. With
-- pNoOpIfAlreadyExists 1 an existing membership is left as it is (and its id returned).
CREATE FUNCTION csp_distributionlistmembercreate(
    pDistributionListObjectID text, pMemberGlobalUserObjectID text DEFAULT NULL,
    pMemberContactObjectID text DEFAULT NULL, pMemberDistributionListObjectID text DEFAULT NULL,
    pNoOpIfAlreadyExists smallint DEFAULT 0, pObjectID text DEFAULT NULL) RETURNS text
LANGUAGE plpgsql AS $$
DECLARE
    vObjectID text;
BEGIN
    SELECT objectid INTO vObjectID FROM tbl_distributionlistmember
    WHERE distributionlistobjectid = pDistributionListObjectID
      AND memberglobaluserobjectid IS NOT DISTINCT FROM pMemberGlobalUserObjectID
      AND membercontactobjectid IS NOT DISTINCT FROM pMemberContactObjectID
      AND memberdistributionlistobjectid IS NOT DISTINCT FROM pMemberDistributionListObjectID;
    IF vObjectID IS NOT NULL THEN
        IF pNoOpIfAlreadyExists = 1 THEN
            RETURN vObjectID;
        END IF;
        RAISE EXCEPTION 'the object is already a member of distribution list %', pDistributionListObjectID;
    END IF;
    vObjectID := coalesce(pObjectID, gen_random_uuid()::text);
    INSERT INTO tbl_distributionlistmember (objectid, distributionlistobjectid, memberglobaluserobjectid,
                                            membercontactobjectid, memberdistributionlistobjectid)
    VALUES (vObjectID, pDistributionListObjectID, pMemberGlobalUserObjectID, pMemberContactObjectID,
            pMemberDistributionListObjectID);
    RETURN vObjectID;
END $$;

-- Removes one membership, given the object id of the membership row.
CREATE FUNCTION csp_distributionlistmemberdelete(pObjectID text) RETURNS integer
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tbl_distributionlistmember WHERE objectid = pObjectID;
    IF NOT FOUND THEN
        RAISE EXCEPTION 'no distribution list membership with object id %', pObjectID;
    END IF;
    RETURN 0;
END $$;

-- Adds a proxy SMTP address to a list, user or contact (it does not look for an existing one) and
-- returns the new address's object id.
CREATE FUNCTION csp_smtpproxyaddresscreate(
    pSMTPAddress text, pObject_DistributionListObjectID text DEFAULT NULL,
    pObject_GlobalUserObjectID text DEFAULT NULL, pObject_ContactObjectID text DEFAULT NULL,
    pObjectID text DEFAULT NULL) RETURNS text
LANGUAGE plpgsql AS $$
DECLARE
    vObjectID text := coalesce(pObjectID, gen_random_uuid()::text);
BEGIN
    INSERT INTO tbl_smtpproxyaddress (objectid, smtpaddress, object_distributionlistobjectid,
                                      object_globaluserobjectid, object_contactobjectid)
    VALUES (vObjectID, pSMTPAddress, pObject_DistributionListObjectID, pObject_GlobalUserObjectID,
            pObject_ContactObjectID);
    RETURN vObjectID;
END $$;
